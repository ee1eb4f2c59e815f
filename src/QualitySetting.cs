public enum DeviceQualityLevel
{
    Low,
    High,
}

public class QualitySetting
{
    public static DeviceQualityLevel deviceQualityLevel;
}
