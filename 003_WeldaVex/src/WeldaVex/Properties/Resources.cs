/*
 * Gives lazy access to the assembly's "WeldaVex.Properties.Resources" resources through one shared
 * ResourceManager, with a settable culture held beside it.
 */
namespace WeldaVex.Properties
{
    using System.ComponentModel;
    using System.Globalization;
    using System.Resources;

    internal class Resources
    {
        /// <summary>
        /// Null until a caller sets Culture.
        /// </summary>
        private static CultureInfo resCulture;
        private static ResourceManager resMgr;

        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get
            {
                return resCulture;
            }
            set
            {
                resCulture = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                // Built on first access and reused afterwards; the base name must match the
                // embedded resource's full name for lookups to succeed.
                if (object.ReferenceEquals(resMgr, null))
                {
                    resMgr = new ResourceManager("WeldaVex.Properties.Resources", typeof(Resources).Assembly);
                }
                return resMgr;
            }
        }
    }
}
