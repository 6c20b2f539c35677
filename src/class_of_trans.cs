/// <summary>
/// One element of array_class_of_trans, filled in the Inspector.
/// </summary>
[System.Serializable]
public class class_of_trans
{
}
