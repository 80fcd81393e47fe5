/// <summary>
/// Entry of Garage.detailInfo, an inspector list that no code reads.
/// </summary>
[System.Serializable]
public class CarItemDetail
{
}
