/// <summary>
/// Small static helpers that turn unparseable text into a caller-supplied default, clamp a decimal
/// or int into an inclusive min–max range (min 0, value 12 and max 10 give 10), and map null
/// strings to empty ones before they are stored.
/// </summary>
public class Utils
{
    public static int StringToInt(string what, int defval)
    {
        int tempInt;
        if (int.TryParse(what, out tempInt))
            return tempInt;
        else
            return defval;
    }

    public static decimal LimitToRange(decimal min, decimal value, decimal max)
    {
        if (value < min) value = min;
        if (value > max) value = max;
        return value;
    }

    public static int LimitToRange(int min, int value, int max)
    {
        if (value < min) value = min;
        if (value > max) value = max;
        return value;
    }

    public static string NeverNull(string s)
    {
        if (s == null)
            return "";
        return s;
    }
}
