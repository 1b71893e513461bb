namespace ASCOM.Caterpillar.Properties
{
    /// <summary>
    /// Strongly typed access to the images in Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("ASCOM.Caterpillar.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap Cyderia
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Cyderia"); }
        }

        internal static global::System.Drawing.Bitmap caterpillar
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("caterpillar"); }
        }
    }
}
