/*
 * Gives access to the "BELVIRA.Properties.Resources" resources embedded in this assembly. The
 * ResourceManager is created on first read and cached in _resMgr, while Culture simply stores
 * whatever culture is assigned.
 */
using BELVIRA.impl;
using System.
ComponentModel;
using System.
Diagnostics;
using System.
Globalization;
using System.
Reflection;
using System.
Resources;
using System.
Runtime.CompilerServices;
using System.
Runtime.InteropServices;

namespace BELVIRA.
Properties
{
    internal class Resources
    {

        private static ResourceManager _resMgr;

        private static CultureInfo _resCulture;

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                // Creation happens once; later reads return the cached instance.
                if (ReferenceEquals(_resMgr, null))
                {
                    ResourceManager resMgr = new ResourceManager("BELVIRA.Properties.Resources", typeof(Resources).Assembly);
                    _resMgr = resMgr;
                }
                return _resMgr;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get
            {
                return _resCulture;
            }
            set
            {
                _resCulture = value;
            }
        }

        internal Resources()
        {
        }
    }
}
