/// <summary>
/// Entry of ImageNumberFontData.temp (a character of the image number font); nothing reads its
/// content.
/// </summary>
[System.Serializable]
public class ImageNumberFontChar
{
}
