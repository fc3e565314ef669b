/// <summary>
/// Lists lock kinds, including more-apps and event-promotion variants that share the same four
/// suffixes.
/// </summary>
public enum KidsLockType
{
    PARENT,
    HEART,
    PASS,
    PRODUCT,
    MOREAPPS_OBBEVO,
    MOREAPPS_DLA_S1,
    MOREAPPS_DLA_S2,
    MOREAPPS_DLA_S3,
    EVENT_PROMO_OBBEVO,
    EVENT_PROMO_DLA_S1,
    EVENT_PROMO_DLA_S2,
    EVENT_PROMO_DLA_S3,
}
