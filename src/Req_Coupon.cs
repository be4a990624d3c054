/// <summary>
/// Request of the server's confirmCoupon.
/// </summary>
public class Req_Coupon
{
    public string coupon;
    public string userId;
}
