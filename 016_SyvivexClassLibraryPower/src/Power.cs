using System;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Threading;

namespace Syvivex.ClassLibraryPower
{
	public class Power
	{
		/// <summary>
		/// for Win32 used
		/// </summary>
		private const uint genericRead = 0x80000000;
		private const uint genericWrite = 0x40000000;
		private const uint fileShareRead = 1;
		private const uint fileShareWrite = 2;
		private const uint openExisting = 3;
		private const uint fileAttributeNormal = 0x00000080;
		private const uint FILE_FLAG_RANDOM_ACCESS = 0x10000000;
		
		private const string SWITCH_NAME = "LMD1:";
		private const uint GSR_OFF_FLASH = 0xE1A;
		private const uint GSR_ON_FLASH = 0xE19;
		
		private const uint FILE_DEVICE_HAL = 0x00000101;
		private const uint  METHOD_BUFFERED = 0;
		private const uint FILE_ANY_ACCESS = 0;
		
		
		/// <summary>
		/// pInvoke must to Win32 calling
		/// </summary>
		[DllImport("coredll.dll")]
		private static extern IntPtr CreateFile(string lpFileName,         //创建文件名
			uint dwDesiredAccess,      //访问模式
			uint dwShareMode,          //共享模式
			IntPtr lpSecurityAttributes,//安全属性
			uint dwCreationDisposition,//创建方式
			uint dwFLagsAndAttributes, //创建置标位
			IntPtr hTemplateFile       //用于复制扩展特征的文件句柄
			);
		
		[DllImport("coredll.dll")]
		private static extern uint DeviceIoControl(IntPtr hDevice,
			uint dwIoControlCode,
			IntPtr lpInBuffer,
			uint nInBufferSize,
			IntPtr lpOutBuffer,
			uint nOutBufferSize,
			IntPtr lpBytesReturned,
			IntPtr lpOverlapped
			);
		
		[DllImport("coredll.dll")]
		private static extern Boolean CloseHandle(IntPtr hObject    // handle to object to close
			);
		
		/// <summary>
		/// power On calling
		/// </summary>
		/// <param name="name">PowerName, default is backlight, see <see cref="PowerName"/></param>
		/// <param name="code">PowerOn code, default is 3609, see <see cref="PowerName"/></param> 
		/// <returns>return true if success, else false</returns>
		public bool PowerOn(string name, uint code)
		{
			return DoPower(name, code);
		}
		
		/// <summary>
		/// power Off calling
		/// </summary>
		/// <param name="name">PowerName, default is backlight, see <see cref="PowerName"/></param>
		/// <param name="code">PowerOff code, default is 3610, see <see cref="PowerName"/></param> 
		/// <returns>return true if success, else false</returns>
		public bool PowerOff(string name, uint code)
		{
			return DoPower(name, code);
		}
		
		/// <summary>
		/// power On calling
		/// </summary>
		/// <param name="name">PowerName, default is backlight, see <see cref="PowerName"/></param>
		/// <returns>return true if success, else false</returns>
		public bool PowerOn(PowerName name){
			return DoPower(name.Name, name.PowerOnCode);
		}
		
		/// <summary>
		/// power Off calling
		/// </summary>
		/// <param name="name">PowerName, default is backlight, see <see cref="PowerName"/></param>
		/// <returns>return true if success, else false</returns>
		public bool PowerOff(PowerName name){
			return DoPower(name.Name, name.PowerOffCode);
		}
		
		/// <summary>
		/// power calling with <see cref="PowerAction"/> parameter
		/// </summary>
		/// <param name="name">PowerName, default is backlight, see <see cref="PowerName"/></param>
		/// <param name="action">PowerAction, see <see cref="PowerAction"/></param>
		/// <returns>return true if success, else false</returns>
		public bool PowerWithAction(PowerName name, PowerAction action)
		{
			if(action == PowerAction.PowerOn){
				return DoPower(name.Name, name.PowerOnCode);
			}else if(action == PowerAction.PowerOff){
				return DoPower(name.Name, name.PowerOffCode);
			}else{
				throw new Exception("Not supports PowerAction");
			}
		}
		
		
		/// <summary>
		/// real calling 
		/// </summary>
		/// <param name="name">PowerName, default is backlight, see <see cref="PowerName"/></param>
		/// <param name="code">PowerName action code, default is 3610 or 3609, see <see cref="PowerName"/></param>
		/// <returns>return true if success, else false</returns>
		private bool DoPower(string name, uint code)
		{
			/*this is the thread context checker
			** note, if in background thread calling this calss, it will 
			** throw exception and cause ARM crash, and in a tricky solution 
			** as result !!!! please calling in main Thread !!!! 
			*/
			if (Thread.CurrentThread.IsBackground){
				Debug.WriteLine("Oops!! It seems in a dangerous contexts, you real want to try???");
			}
			
			uint dwReturnedData = 0;
			IntPtr hFile = IntPtr.Zero;

			hFile = CreateFile(name, genericRead | genericWrite,
				fileShareRead, IntPtr.Zero,
				openExisting,
				FILE_FLAG_RANDOM_ACCESS,
				IntPtr.Zero);
			if (!hFile.Equals(IntPtr.Zero))
			{
				if (-1 != hFile.ToInt32())
				{
					dwReturnedData = DeviceIoControl(hFile,
						CTL_CODE(FILE_DEVICE_HAL, code, METHOD_BUFFERED, FILE_ANY_ACCESS),
						IntPtr.Zero, 0, IntPtr.Zero, 0,
						IntPtr.Zero, IntPtr.Zero);
					CloseHandle(hFile);
					if (0 == dwReturnedData)
					{
						return false;
					}
					return true;
				}
				else
				{
					return false;
				}
			}
			else
			{
				return false;
			}

		}
		
		private static uint CTL_CODE(uint deviceType, uint function, uint method, uint access)
		{
			return (((deviceType) << 16) | ((access) << 14) | ((function) << 2) | (method));

		}
	}
	
	public class PowerName
	{
		/// <summary>
		///  default only support backlight
		/// </summary>
		private static readonly string defaultName = "LMD1:";
		private static readonly uint defaultPowerOnCode = 0xE19;
		private static readonly uint defaultPowerOffCode = 0xE1A;
		private string typeName;
		private uint powerOnCode;
		private uint powerOffCode;
		
		/// <summary>
		/// default PowerName Object Constructor
		/// </summary>
		private PowerName(){
			
		}
		
		/// <summary>
		/// return backlight PowerName instance
		/// </summary>
		/// <returns><see cref="PowerName"/></returns>
		public static PowerName DefaultPowerName(){
			PowerName pn = new PowerName();
			pn.typeName =  "LMD1:";
			pn.powerOnCode  = defaultPowerOnCode;
			pn.powerOffCode  = defaultPowerOffCode;
			return pn;
		}
		
		/// <summary>
		/// return the Power name
		/// </summary>
		public string Name {
			get{
				if(typeName!=defaultName){
					throw new Exception("Not supports Power Name");
				}
				return typeName;
			}
		}
		
		/// <summary>
		/// return PowerOn code
		/// </summary>
		public uint PowerOnCode {
			get{
				if(typeName == defaultName){
					if(powerOnCode!= defaultPowerOnCode){
						throw new Exception("Not supports PowerOn Code");
					}
				}
				return powerOnCode;
			}
		}
		
		/// <summary>
		/// return PowerOff code
		/// </summary>
		public uint PowerOffCode {
			get{
				if(typeName == defaultName){
					if(powerOffCode!= defaultPowerOffCode){
						throw new Exception("Not supports PowerOff Code");
					}
				}
				return powerOffCode;
			}
		}
	}
	
	
	/// <summary>
	/// value with <see cref="Power.PowerWithAction"/> used
	/// </summary>
	public enum PowerAction{
		PowerOn,
		PowerOff
	}
}
