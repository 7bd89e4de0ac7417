namespace ET
{
    /// <summary>
    /// A shop option: config.Data = [skill id, material id, count, material id, count...].
    /// </summary>
    public class WJSSBXSAddZhaoShiComponent : Entity
    {
        public WJSSMatConfig config;
    }
}
