/*
 * Adjust SDK environment, either Sandbox or Production.
 */
namespace com.adjust.sdk
{
    public enum AdjustEnvironment
    {
        Sandbox,
        Production
    }
}
