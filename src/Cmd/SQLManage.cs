using System;
using System.Collections.ObjectModel;
using System.Data.SQLite;

namespace S61.Cmd
{
    /// <summary>
    /// The older name of the profile store, found by profile name; it hands on to KBSQLManage.
    /// </summary>
    public static class SQLManage
    {
        public enum SaveMacroType
        {
            MacroItemData,
            UpMacroNameData
        }

        /// <summary>
        /// MacroItemData saves the macro with layers as its steps (inserted when not stored yet,
        /// otherwise its steps and repeat count replaced); UpMacroNameData renames it.
        /// </summary>
        public static void SaveMacroData(Macro macro, ObservableCollection<LayerItem> layers, SaveMacroType type, string profileName)
        {
            int profileID = FindProfileID(profileName);
            if (type == SaveMacroType.UpMacroNameData)
            {
                KBSQLManage.MacroDataMethod(macro, KBSQLManage.MacroManageType.UpMacroNameData, profileID);
                return;
            }
            Macro saved = new Macro
            {
                MacroID = macro.MacroID,
                MacroName = macro.MacroName,
                Number = macro.Number,
                MacroType = macro.MacroType,
                RepeateTime = macro.RepeateTime,
                DelayType = macro.DelayType,
                MacroItemData = new MacroDatas(layers)
            };
            if (KBSQLManage.MacroDataMethod(saved, KBSQLManage.MacroManageType.UpMacroItemData, profileID) == 0)
            {
                KBSQLManage.MacroDataMethod(saved, KBSQLManage.MacroManageType.MacroItemData, profileID);
            }
        }

        /// <summary>
        /// The id of the stored profile with this name; a new profile is added when none has it.
        /// </summary>
        private static int FindProfileID(string profileName)
        {
            using (SQLiteConnection conn = KBSQLManage.Open())
            {
                using (SQLiteCommand cmd = KBSQLManage.Command(conn, "SELECT ProfileID FROM Profile WHERE ProfileName = @name ORDER BY ProfileID LIMIT 1", "@name", profileName))
                {
                    object id = cmd.ExecuteScalar();
                    if (id != null)
                    {
                        return Convert.ToInt32(id);
                    }
                }
                using (SQLiteCommand cmd = KBSQLManage.Command(conn, "INSERT INTO Profile (ProfileName) VALUES (@name); SELECT last_insert_rowid();", "@name", profileName))
                {
                    return Convert.ToInt32(cmd.ExecuteScalar());
                }
            }
        }
    }
}
