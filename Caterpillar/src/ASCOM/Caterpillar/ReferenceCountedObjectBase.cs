namespace ASCOM.Caterpillar
{
    /// <summary>
    /// Base class of the classes that the local server serves.
    /// </summary>
    public class ReferenceCountedObjectBase
    {
    }
}
