using System.Collections.Generic;

namespace ET
{
    /// <summary>
    /// BaiXiaoSheng: the points won from marked monsters and the shop's three options.
    /// </summary>
    public class WJSSBXSComponent : Entity
    {
        public static WJSSBXSComponent Instance;
        public FUI_SingleBtn BXSBtn;
        public FUI_BaiXiaoShengCom bxsCom;
        public List<WJSSBXSAddZhaoShiComponent> OptionList = new List<WJSSBXSAddZhaoShiComponent>();
    }
}
