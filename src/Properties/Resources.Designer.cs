namespace GALVEFEN.WinSonicRec.Properties
{
    /// <summary>
    /// Typed access to the program's resources in Properties/Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new System.Resources.ResourceManager("GALVEFEN.WinSonicRec.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap Copy
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Copy"); }
        }
    }
}
