/*
 * Pairs a category identifier with a registration date kept as a string.
 */
using P31SimpleJsonForCS;

public struct RotationRewardData
{
    public string categoryId;
    public string regDate;
}
