/*
 * Order for repeating items: random or by row.
 */
namespace FluffyUnderware.Curvy
{
    public enum CurvyRepeatingOrderEnum
    {
        Random,
        Row
    }
}
