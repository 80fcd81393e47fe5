/*
 * Declares a subclass of Shop that adds no members of its own.
 */
using UnityEngine;
using milaTor.Widget;
using GDGeek;
using UnityEngine.UI;
using Socket.Quobject.SocketIoClientDotNet.Client;
using Heyzap;
using LitJson;
using GameDataEditor;

public class Store : Shop
{
}
