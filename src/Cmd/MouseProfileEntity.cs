using System.Collections.Generic;

namespace S61.Cmd
{
    /// <summary>
    /// Everything one profile holds: the nine keys, the macro bound to each key (0 for none),
    /// the light settings and the mouse parameters.
    /// </summary>
    public class MouseProfileEntity
    {
        public List<KeyCommon> Key_List = new List<KeyCommon>();
        public byte[] MacroRelationByte = new byte[9];
        public LightCommon Lightentity = new LightCommon();
        public MouseParameter MouseParameterEntity = new MouseParameter();

        public MouseProfileEntity()
        {
            for (int i = 0; i < 9; i++)
            {
                Key_List.Add(new KeyCommon());
            }
        }
    }
}
