/*
 * Picks a screen aspect-ratio category from the current screen size and caches it in a static
 * field until Reset clears it or the setter overrides it. The ratio is the long side divided by
 * the short side, so portrait and landscape screens give the same result.
 */
using UnityEngine;


public class Device {
    private static AspectRatio pAspectRatio = AspectRatio.RatioUnset;
    public static AspectRatio aspectRatio {
        get {
            // RatioUnset marks the cache as empty, so only the first read measures the screen and
            // later reads reuse the stored value.
            if(pAspectRatio == AspectRatio.RatioUnset) {
                pAspectRatio = GetAspectRatio();
            }
            return pAspectRatio;
        }
        set {
            pAspectRatio = value;
        }
    }

    public static void Reset() {
        pAspectRatio = AspectRatio.RatioUnset;
    }

    private static AspectRatio GetAspectRatio() {
        Debug.Log("[Device] Screen size: " + Screen.width + "x" + Screen.height);

        float longSide;
        float shortSide;

        if(Screen.width > Screen.height) {
            longSide = Screen.width;
            shortSide = Screen.height;
        } else {
            longSide = Screen.height;
            shortSide = Screen.width;
        }

        // Example: 1920x1080 gives about 1.78, which is above 1.74, so Ratio169; 1024x768 gives
        // about 1.33, which lands in the Ratio43 band.
        float ratio = longSide/shortSide;

        AspectRatio resultRatio = AspectRatio.RatioUnset;

        if (ratio >= 1.32f && ratio <= 1.49f) {
            resultRatio = AspectRatio.Ratio43;
        } else if (ratio > 1.49f && ratio <= 1.59f) {
            resultRatio = AspectRatio.Ratio32;
        } else if (ratio > 1.59f && ratio <= 1.74f) {
            resultRatio = AspectRatio.Ratio1610;
        }else if(ratio > 1.74f) {
            resultRatio = AspectRatio.Ratio169;
        } else {
            Debug.LogWarning("[Device] Unsupported ratio");
            resultRatio = AspectRatio.Ratio43;
        }



        Debug.Log("[Device] Using: " + resultRatio);
        return resultRatio;
    }
    
}
