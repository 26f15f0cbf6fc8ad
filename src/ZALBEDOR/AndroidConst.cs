/*
 * Holds the Java class name of android.os.Bundle for Android interop calls.
 */
using UnityEngine;

namespace ZALBEDOR
{
    public class AndroidConst
    {
        public static string package_bundle = "android.os.Bundle";

    }

}
