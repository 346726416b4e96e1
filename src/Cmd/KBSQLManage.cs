using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.SQLite;
using System.IO;
using System.Windows.Media;

namespace S61.Cmd
{
    /// <summary>
    /// The profile store: one SQLite file holding, per profile id, the keys and their macro
    /// bindings, the macros with their steps, the mouse parameters and the light settings.
    /// Each call opens its own connection. The light code keeps to its own methods, so the other
    /// methods never load LightCommon (it holds WPF colours).
    /// </summary>
    public static class KBSQLManage
    {
        /// <summary>
        /// MacroNameData makes MacroDataMethod return 0 without opening the database. The other
        /// four values each run in one transaction.
        /// </summary>
        public enum MacroManageType
        {
            MacroNameData,
            MacroItemData,
            UpMacroItemData,
            UpMacroNameData,
            DelMacro
        }

        /// <summary>
        /// The database file; its folder is created when first opened.
        /// </summary>
        public static string DataBasePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "S61", "S61.db");

        /// <summary>
        /// Every statement is IF NOT EXISTS, so running this on each open is harmless. No foreign
        /// keys tie MacroStep to Macro, so steps must be deleted alongside their macro by hand. The
        /// composite primary keys make a second insert of the same profile and index fail rather
        /// than add a duplicate.
        /// </summary>
        private const string CreateTables =
            "CREATE TABLE IF NOT EXISTS Profile (ProfileID INTEGER PRIMARY KEY, ProfileName TEXT);" +
            "CREATE TABLE IF NOT EXISTS KeyData (ProfileID INTEGER, KeyIndex INTEGER, CommonType INTEGER, FunctionID INTEGER, KeyText TEXT, Byte0 INTEGER, Byte1 INTEGER, Byte2 INTEGER, Byte3 INTEGER, IsSetting INTEGER, PRIMARY KEY (ProfileID, KeyIndex));" +
            "CREATE TABLE IF NOT EXISTS MacroRelation (ProfileID INTEGER PRIMARY KEY, RelationByte BLOB);" +
            "CREATE TABLE IF NOT EXISTS Macro (ProfileID INTEGER, MacroID INTEGER, MacroName TEXT, Number INTEGER, MacroType INTEGER, RepeateTime INTEGER, DelayType INTEGER, PRIMARY KEY (ProfileID, MacroID));" +
            "CREATE TABLE IF NOT EXISTS MacroStep (ProfileID INTEGER, MacroID INTEGER, StepIndex INTEGER, KeyValue INTEGER, Content TEXT, MyContent TEXT, EventType INTEGER, Num INTEGER, Delay INTEGER, PointX INTEGER, PointY INTEGER, PRIMARY KEY (ProfileID, MacroID, StepIndex));" +
            "CREATE TABLE IF NOT EXISTS MouseParameter (ProfileID INTEGER PRIMARY KEY, ReportingRate INTEGER, DPIData1 INTEGER, DPIData2 INTEGER, DPIData3 INTEGER, DPIData4 INTEGER, DPIData5 INTEGER, DPIData6 INTEGER, DPILv INTEGER, Roller INTEGER, RollerPage INTEGER, MouseMoveSpeed INTEGER, MouseSpeedaccuracy INTEGER);" +
            "CREATE TABLE IF NOT EXISTS LightData (ProfileID INTEGER PRIMARY KEY, LightByte BLOB, ColorBrightIndex INTEGER, ColorHuXiIndex INTEGER, ColorLoopIndex INTEGER, ColorMode INTEGER, LEDNumber INTEGER, LightBright INTEGER, LightSpeed INTEGER, LEDOnOff INTEGER);" +
            "CREATE TABLE IF NOT EXISTS LightColor (ProfileID INTEGER, ColorIndex INTEGER, Argb INTEGER, PRIMARY KEY (ProfileID, ColorIndex));";

        /// <summary>
        /// Opens the database, creating its folder and tables when missing.
        /// </summary>
        internal static SQLiteConnection Open()
        {
            // GetFullPath gives a relative DataBasePath a folder to create. CreateDirectory does
            // nothing when the folder already exists.
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(DataBasePath)));
            SQLiteConnection conn = new SQLiteConnection("Data Source=" + DataBasePath);
            conn.Open();
            // All table statements go through one command text, which SQLite runs statement by
            // statement.
            Execute(conn, CreateTables);
            return conn;
        }

        /// <summary>
        /// Runs one statement with its parameters given as name, value pairs; returns rows changed.
        /// </summary>
        private static int Execute(SQLiteConnection conn, string sql, params object[] args)
        {
            using (SQLiteCommand cmd = Command(conn, sql, args))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        internal static SQLiteCommand Command(SQLiteConnection conn, string sql, params object[] args)
        {
            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            // Arguments alternate name and value. An odd count throws IndexOutOfRangeException on
            // the last name, and a non-string name throws InvalidCastException.
            for (int i = 0; i < args.Length; i += 2)
            {
                cmd.Parameters.AddWithValue((string)args[i], args[i + 1]);
            }
            return cmd;
        }

        private static void SaveProfileName(SQLiteConnection conn, string profileName, int profileID)
        {
            // INSERT OR REPLACE keeps one row per ProfileID, so a later save overwrites the name.
            Execute(conn, "INSERT OR REPLACE INTO Profile (ProfileID, ProfileName) VALUES (@id, @name)", "@id", profileID, "@name", profileName);
        }

        /// <summary>
        /// Replaces the profile's keys and its macro bindings (macro id per key, 0 none).
        /// </summary>
        public static void SaveKeyAndMacro(List<KeyCommon> keys, byte[] macroRelation, string profileName, int profileID)
        {
            // SQLite transactions belong to the connection, so the commands Execute makes run
            // inside tr without being handed it. Leaving the block without Commit rolls every
            // write back.
            using (SQLiteConnection conn = Open())
            using (SQLiteTransaction tr = conn.BeginTransaction())
            {
                SaveProfileName(conn, profileName, profileID);
                // Deleting first means a shorter list leaves no stale keys. KeyIndex is the list
                // position, so FindKeyList restores the order.
                Execute(conn, "DELETE FROM KeyData WHERE ProfileID = @id", "@id", profileID);
                for (int i = 0; i < keys.Count; i++)
                {
                    KeyCommon k = keys[i];
                    // Each UsingByte needs at least four bytes. A shorter one throws and the whole
                    // save rolls back. Each byte goes into its own INTEGER column.
                    Execute(conn, "INSERT INTO KeyData (ProfileID, KeyIndex, CommonType, FunctionID, KeyText, Byte0, Byte1, Byte2, Byte3, IsSetting) VALUES (@id, @i, @type, @fid, @text, @b0, @b1, @b2, @b3, @set)",
                        "@id", profileID, "@i", i, "@type", (int)k._commonType, "@fid", k.FunctionID, "@text", k.KeyText,
                        "@b0", k.UsingByte[0], "@b1", k.UsingByte[1], "@b2", k.UsingByte[2], "@b3", k.UsingByte[3], "@set", k.IsSetting);
                }
                // The bindings are one blob, one byte per key by position. For example { 0, 5, 0,
                // 0, 0, 0, 0, 0, 6 } binds key 1 to macro 5 and key 8 to macro 6.
                Execute(conn, "INSERT OR REPLACE INTO MacroRelation (ProfileID, RelationByte) VALUES (@id, @rel)", "@id", profileID, "@rel", macroRelation);
                tr.Commit();
            }
        }

        /// <summary>
        /// The profile's keys in order, or null when none are saved.
        /// </summary>
        public static List<KeyCommon> FindKeyList(int profileID)
        {
            List<KeyCommon> keys = new List<KeyCommon>();
            using (SQLiteConnection conn = Open())
            using (SQLiteCommand cmd = Command(conn, "SELECT CommonType, FunctionID, KeyText, Byte0, Byte1, Byte2, Byte3, IsSetting FROM KeyData WHERE ProfileID = @id ORDER BY KeyIndex", "@id", profileID))
            using (SQLiteDataReader r = cmd.ExecuteReader())
            {
                while (r.Read())
                {
                    KeyCommon k = new KeyCommon();
                    // The stored number is cast straight to the enum, with no range check.
                    k._commonType = (KeyCommon.CommonType)Convert.ToInt32(r[0]);
                    k.FunctionID = Convert.ToInt32(r[1]);
                    k.KeyText = Convert.ToString(r[2]);
                    for (int i = 0; i < 4; i++)
                    {
                        k.UsingByte[i] = Convert.ToByte(r[3 + i]);
                    }
                    k.IsSetting = Convert.ToBoolean(r[7]);
                    keys.Add(k);
                }
            }
            // Returns null rather than an empty list, unlike FindMacroList.
            return keys.Count == 0 ? null : keys;
        }

        /// <summary>
        /// The macro id bound to each key, or null when none are saved.
        /// </summary>
        public static byte[] FindMacroRelation(int profileID)
        {
            using (SQLiteConnection conn = Open())
            using (SQLiteCommand cmd = Command(conn, "SELECT RelationByte FROM MacroRelation WHERE ProfileID = @id", "@id", profileID))
            {
                // ExecuteScalar gives null when no row exists, and "as" also turns a NULL or
                // non-blob value into null.
                return cmd.ExecuteScalar() as byte[];
            }
        }

        /// <summary>
        /// Inserts, updates or deletes a macro of the profile; returns the number of rows changed.
        /// </summary>
        public static int MacroDataMethod(Macro macro, MacroManageType type, int profileID)
        {
            // Nothing is written for MacroNameData, and the database is not opened.
            if (type == MacroManageType.MacroNameData)
            {
                return 0;
            }
            int rows = 0;
            using (SQLiteConnection conn = Open())
            using (SQLiteTransaction tr = conn.BeginTransaction())
            {
                switch (type)
                {
                    case MacroManageType.MacroItemData:
                        // This is a plain INSERT. A MacroID already used in this profile breaks
                        // the primary key and throws, and the transaction rolls back. Rows count
                        // one for the macro plus one per step, so 3 steps give 4.
                        rows = Execute(conn, "INSERT INTO Macro (ProfileID, MacroID, MacroName, Number, MacroType, RepeateTime, DelayType) VALUES (@id, @mid, @name, @num, @type, @rep, @delay)",
                            "@id", profileID, "@mid", macro.MacroID, "@name", macro.MacroName, "@num", macro.Number, "@type", macro.MacroType, "@rep", macro.RepeateTime, "@delay", macro.DelayType);
                        rows += InsertSteps(conn, macro, profileID);
                        break;
                    case MacroManageType.UpMacroItemData:
                        // Only RepeateTime and DelayType change here. The name and Number stay as
                        // stored.
                        rows = Execute(conn, "UPDATE Macro SET RepeateTime = @rep, DelayType = @delay WHERE ProfileID = @id AND MacroID = @mid",
                            "@rep", macro.RepeateTime, "@delay", macro.DelayType, "@id", profileID, "@mid", macro.MacroID);
                        // No row means no such macro. Returning before Commit leaves the steps
                        // untouched.
                        if (rows == 0)
                        {
                            return 0;
                        }
                        // Old steps must go first, otherwise reusing StepIndex from 0 upward
                        // breaks the primary key. Deleted steps add to the count: 3 old and 2 new
                        // give 1 + 3 + 2 = 6.
                        rows += Execute(conn, "DELETE FROM MacroStep WHERE ProfileID = @id AND MacroID = @mid", "@id", profileID, "@mid", macro.MacroID);
                        rows += InsertSteps(conn, macro, profileID);
                        break;
                    // Only the name changes; the steps and Number are left as they are.
                    case MacroManageType.UpMacroNameData:
                        rows = Execute(conn, "UPDATE Macro SET MacroName = @name WHERE ProfileID = @id AND MacroID = @mid",
                            "@name", macro.MacroName, "@id", profileID, "@mid", macro.MacroID);
                        break;
                    case MacroManageType.DelMacro:
                        // Steps are deleted explicitly because no foreign key removes them. Two
                        // steps plus the macro give 3.
                        rows = Execute(conn, "DELETE FROM MacroStep WHERE ProfileID = @id AND MacroID = @mid", "@id", profileID, "@mid", macro.MacroID);
                        rows += Execute(conn, "DELETE FROM Macro WHERE ProfileID = @id AND MacroID = @mid", "@id", profileID, "@mid", macro.MacroID);
                        break;
                }
                tr.Commit();
            }
            return rows;
        }

        /// <summary>
        /// StepIndex is the position in MacroLayers, so reading by StepIndex restores the order.
        /// One row is inserted per step, and empty layers insert nothing.
        /// </summary>
        private static int InsertSteps(SQLiteConnection conn, Macro macro, int profileID)
        {
            int rows = 0;
            ObservableCollection<LayerItem> layers = macro.MacroItemData.MacroLayers;
            for (int i = 0; i < layers.Count; i++)
            {
                LayerItem l = layers[i];
                rows += Execute(conn, "INSERT INTO MacroStep (ProfileID, MacroID, StepIndex, KeyValue, Content, MyContent, EventType, Num, Delay, PointX, PointY) VALUES (@id, @mid, @i, @key, @content, @my, @event, @num, @delay, @x, @y)",
                    "@id", profileID, "@mid", macro.MacroID, "@i", i, "@key", l.KeyValue, "@content", l.Content, "@my", l.MyContent,
                    "@event", l.EventType, "@num", l.Num, "@delay", l.Delay, "@x", l.PointX, "@y", l.PointY);
            }
            return rows;
        }

        /// <summary>
        /// The profile's macros ordered by Number, each with its steps in order; empty when none.
        /// </summary>
        public static List<Macro> FindMacroList(int profileID)
        {
            // Returns an empty list, never null, when the profile has no macros.
            List<Macro> macros = new List<Macro>();
            using (SQLiteConnection conn = Open())
            {
                // Macros sharing a Number come back in no defined order.
                using (SQLiteCommand cmd = Command(conn, "SELECT MacroID, MacroName, Number, MacroType, RepeateTime, DelayType FROM Macro WHERE ProfileID = @id ORDER BY Number", "@id", profileID))
                using (SQLiteDataReader r = cmd.ExecuteReader())
                {
                    while (r.Read())
                    {
                        Macro m = new Macro();
                        m.MacroID = Convert.ToInt32(r[0]);
                        m.MacroName = Convert.ToString(r[1]);
                        m.Number = Convert.ToInt32(r[2]);
                        m.MacroType = Convert.ToInt32(r[3]);
                        m.RepeateTime = Convert.ToInt32(r[4]);
                        m.DelayType = Convert.ToBoolean(r[5]);
                        // These macros were loaded from the store, so none of them is new.
                        m.IsNewMacro = false;
                        macros.Add(m);
                    }
                }
                // Steps are fetched per macro by id, after the macro reader has been closed, on
                // the same connection.
                foreach (Macro m in macros)
                {
                    using (SQLiteCommand cmd = Command(conn, "SELECT KeyValue, Content, MyContent, EventType, Num, Delay, PointX, PointY FROM MacroStep WHERE ProfileID = @id AND MacroID = @mid ORDER BY StepIndex", "@id", profileID, "@mid", m.MacroID))
                    using (SQLiteDataReader r = cmd.ExecuteReader())
                    {
                        while (r.Read())
                        {
                            LayerItem l = new LayerItem();
                            l.KeyValue = Convert.ToInt32(r[0]);
                            // IsDBNull keeps a stored null as null. Convert.ToString would turn
                            // DBNull into an empty string.
                            l.Content = r.IsDBNull(1) ? null : Convert.ToString(r[1]);
                            l.MyContent = r.IsDBNull(2) ? null : Convert.ToString(r[2]);
                            l.EventType = Convert.ToInt32(r[3]);
                            l.Num = Convert.ToInt32(r[4]);
                            l.Delay = Convert.ToInt32(r[5]);
                            l.PointX = Convert.ToInt32(r[6]);
                            l.PointY = Convert.ToInt32(r[7]);
                            m.MacroItemData.MacroLayers.Add(l);
                        }
                    }
                }
            }
            return macros;
        }

        /// <summary>
        /// Replaces the profile's report rate, DPI steps and level, and wheel and pointer settings.
        /// </summary>
        public static void SaveDPIAndRP(MouseParameter parameter, string profileName, int profileID)
        {
            using (SQLiteConnection conn = Open())
            using (SQLiteTransaction tr = conn.BeginTransaction())
            {
                SaveProfileName(conn, profileName, profileID);
                // There is one row per profile, and it is replaced whole, so every field is
                // overwritten.
                Execute(conn, "INSERT OR REPLACE INTO MouseParameter (ProfileID, ReportingRate, DPIData1, DPIData2, DPIData3, DPIData4, DPIData5, DPIData6, DPILv, Roller, RollerPage, MouseMoveSpeed, MouseSpeedaccuracy) VALUES (@id, @rr, @d1, @d2, @d3, @d4, @d5, @d6, @lv, @roller, @page, @speed, @acc)",
                    "@id", profileID, "@rr", parameter.ReportingRate, "@d1", parameter.DPIData1, "@d2", parameter.DPIData2, "@d3", parameter.DPIData3,
                    "@d4", parameter.DPIData4, "@d5", parameter.DPIData5, "@d6", parameter.DPIData6, "@lv", parameter.DPILv, "@roller", parameter.Roller,
                    "@page", parameter.RollerPage, "@speed", parameter.MouseMoveSpeed, "@acc", parameter.MouseSpeedaccuracy);
                tr.Commit();
            }
        }

        /// <summary>
        /// The profile's mouse parameters, or null when nothing is saved.
        /// </summary>
        public static MouseParameter FindMouseParameter(int profileID)
        {
            using (SQLiteConnection conn = Open())
            using (SQLiteCommand cmd = Command(conn, "SELECT ReportingRate, DPIData1, DPIData2, DPIData3, DPIData4, DPIData5, DPIData6, DPILv, Roller, RollerPage, MouseMoveSpeed, MouseSpeedaccuracy FROM MouseParameter WHERE ProfileID = @id", "@id", profileID))
            using (SQLiteDataReader r = cmd.ExecuteReader())
            {
                // Returns null when the profile has no saved parameters.
                if (!r.Read())
                {
                    return null;
                }
                MouseParameter p = new MouseParameter();
                p.ReportingRate = Convert.ToInt32(r[0]);
                p.DPIData1 = Convert.ToInt32(r[1]);
                p.DPIData2 = Convert.ToInt32(r[2]);
                p.DPIData3 = Convert.ToInt32(r[3]);
                p.DPIData4 = Convert.ToInt32(r[4]);
                p.DPIData5 = Convert.ToInt32(r[5]);
                p.DPIData6 = Convert.ToInt32(r[6]);
                p.DPILv = Convert.ToInt32(r[7]);
                p.Roller = Convert.ToInt32(r[8]);
                p.RollerPage = Convert.ToInt32(r[9]);
                p.MouseMoveSpeed = Convert.ToInt32(r[10]);
                p.MouseSpeedaccuracy = Convert.ToInt32(r[11]);
                return p;
            }
        }

        /// <summary>
        /// Replaces the profile's light settings; the colours are kept as ARGB ints.
        /// </summary>
        public static void UpdateLightData(int profileID, LightCommon light)
        {
            using (SQLiteConnection conn = Open())
            using (SQLiteTransaction tr = conn.BeginTransaction())
            {
                Execute(conn, "INSERT OR REPLACE INTO LightData (ProfileID, LightByte, ColorBrightIndex, ColorHuXiIndex, ColorLoopIndex, ColorMode, LEDNumber, LightBright, LightSpeed, LEDOnOff) VALUES (@id, @bytes, @bright, @huxi, @loop, @mode, @led, @lb, @ls, @onoff)",
                    "@id", profileID, "@bytes", light.LightByte, "@bright", light.ColorBrightIndex, "@huxi", light.ColorHuXiIndex, "@loop", light.ColorLoopIndex,
                    "@mode", light.ColorMode, "@led", light.LEDNumber, "@lb", light.LightBright, "@ls", light.LightSpeed, "@onoff", light.LEDOnOff);
                // Deleting first means a shorter colour list leaves no stale rows. ColorIndex
                // keeps the list order.
                Execute(conn, "DELETE FROM LightColor WHERE ProfileID = @id", "@id", profileID);
                for (int i = 0; i < light.CheckBoxColorList.Count; i++)
                {
                    Color c = light.CheckBoxColorList[i];
                    // Packs the colour as A<<24 | R<<16 | G<<8 | B. An alpha of 128 or more makes
                    // the int negative: opaque red (255,255,0,0) is 0xFFFF0000, stored as -65536.
                    Execute(conn, "INSERT INTO LightColor (ProfileID, ColorIndex, Argb) VALUES (@id, @i, @argb)",
                        "@id", profileID, "@i", i, "@argb", (c.A << 24) | (c.R << 16) | (c.G << 8) | c.B);
                }
                tr.Commit();
            }
        }

        /// <summary>
        /// The profile's light settings, or null when none are saved.
        /// </summary>
        public static LightCommon FindLightData(int profileID)
        {
            LightCommon light = new LightCommon();
            using (SQLiteConnection conn = Open())
            {
                using (SQLiteCommand cmd = Command(conn, "SELECT LightByte, ColorBrightIndex, ColorHuXiIndex, ColorLoopIndex, ColorMode, LEDNumber, LightBright, LightSpeed, LEDOnOff FROM LightData WHERE ProfileID = @id", "@id", profileID))
                using (SQLiteDataReader r = cmd.ExecuteReader())
                {
                    if (!r.Read())
                    {
                        // Returns null when nothing is saved; the LightCommon made above is
                        // dropped.
                        return null;
                    }
                    light.LightByte = (byte[])r[0];
                    light.ColorBrightIndex = Convert.ToInt32(r[1]);
                    light.ColorHuXiIndex = Convert.ToInt32(r[2]);
                    light.ColorLoopIndex = Convert.ToInt32(r[3]);
                    light.ColorMode = Convert.ToInt32(r[4]);
                    light.LEDNumber = Convert.ToInt32(r[5]);
                    light.LightBright = Convert.ToInt32(r[6]);
                    light.LightSpeed = Convert.ToInt32(r[7]);
                    light.LEDOnOff = Convert.ToInt32(r[8]);
                }
                using (SQLiteCommand cmd = Command(conn, "SELECT Argb FROM LightColor WHERE ProfileID = @id ORDER BY ColorIndex", "@id", profileID))
                using (SQLiteDataReader r = cmd.ExecuteReader())
                {
                    while (r.Read())
                    {
                        int argb = Convert.ToInt32(r[0]);
                        // Reverses the packing. Each byte cast keeps the low 8 bits, so a negative
                        // value still unpacks correctly: -65536 gives 255, 255, 0, 0.
                        light.CheckBoxColorList.Add(Color.FromArgb((byte)(argb >> 24), (byte)(argb >> 16), (byte)(argb >> 8), (byte)argb));
                    }
                }
            }
            return light;
        }
    }
}
