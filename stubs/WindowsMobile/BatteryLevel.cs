// Stand-in for Microsoft.WindowsMobile.Status.BatteryLevel (Windows Mobile state and notification broker).
namespace Microsoft.WindowsMobile.Status
{
    public enum BatteryLevel
    {
        VeryLow = 0,
        Low = 21,
        Medium = 41,
        High = 61,
        VeryHigh = 81
    }
}
