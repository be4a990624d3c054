/// <summary>
/// Reply of the server's confirmCoupon: detail 0 = granted (item = the gold, as text),
/// 1 = no such coupon, 2 = issuing closed, 3 = none available.
/// </summary>
public class Ack_Coupon
{
    public int detail;
    public string item;
}
