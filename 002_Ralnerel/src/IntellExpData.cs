/// <summary>
/// Holds a total experience value plus nine separate experience counters, numbered 0 through 8.
/// </summary>
public struct IntellExpData
{
    public int total_exp_intell;
    public int exp_intell_0;
    public int exp_intell_1;
    public int exp_intell_2;
    public int exp_intell_3;
    public int exp_intell_4;
    public int exp_intell_5;
    public int exp_intell_6;
    public int exp_intell_7;
    public int exp_intell_8;
}
