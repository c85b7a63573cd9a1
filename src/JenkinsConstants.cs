/*
 * Holds static string settings for an Android build: SDK and plugin jar locations, keystore path,
 * alias and passwords, an output folder and a build creator name.
 */
using UnityEngine;

public class JenkinsConstants {

    public static string ANDROID_SDK_PATH = "/Users/Shared/Jenkins/android-sdk/sdk";
    public static string JARS_DIR = "Plugins/Android";
    public static string KEYSTORE_PATH = "/Users/Shared/Jenkins/Dropbox/mobile/APK/androidbt.keystore";
    public static string KEYSTORE_ALIAS = "androidbt";
    public static string KEYSTORE_PASS = "<keystore-password>";
    public static string ALIAS_PASS = "<alias-password>";
    public static string DROPBOX_FOLDER = "/Users/Shared/Jenkins/Dropbox/mobile/APK/Unity";
    public static string BUILD_CREATOR = "jenkins2";
}
