/// <summary>
/// Rows of the gold shop: the six gold packs (shop item codes 0 to 5).
/// </summary>
public enum SHOP_TYPE
{
    PACKAGE_1 = 0,
    PACKAGE_2 = 1,
    PACKAGE_3 = 2,
    PACKAGE_4 = 3,
    PACKAGE_5 = 4,
    PACKAGE_6 = 5,
}
