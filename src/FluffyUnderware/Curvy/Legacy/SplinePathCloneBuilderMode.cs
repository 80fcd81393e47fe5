/*
 * Two clone-builder modes: cloning individually or as a group.
 */
using UnityEngine;

namespace FluffyUnderware.Curvy.Legacy
{
    public enum SplinePathCloneBuilderMode
    {
        CloneIndividual,
        CloneGroup
    }
}
