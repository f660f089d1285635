namespace AddrPicker.Properties
{
    /// <summary>
    /// 资源(图片)，由 ResourceManager 按本类名读取 Resource.resx
    /// </summary>
    internal class Resource
    {
    }
}
