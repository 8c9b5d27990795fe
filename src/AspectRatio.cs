/// <summary>
/// Named aspect ratio choices; RatioUnset is first, so it is the default value.
/// </summary>
public enum AspectRatio {
    RatioUnset,
    Ratio43,
    Ratio32,
    Ratio1610,
    Ratio169
}
