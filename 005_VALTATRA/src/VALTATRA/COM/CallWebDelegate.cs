/*
 * Callback signature that receives a CallWebEvent and returns nothing.
 */
using System.Web.Services;
namespace VALTATRA.COM
{
    public delegate void CallWebDelegate(CallWebEvent e);
}
