using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Windows.Controls;
using S61.MainTab;

namespace S61.Cmd
{
    /// <summary>
    /// The texts of the current language, the help folders, and macro export and import.
    /// A language file is Language\&lt;language&gt;.xml next to the program:
    /// &lt;Language Font="..."&gt;&lt;Text Id="8"&gt;...&lt;/Text&gt;...&lt;/Language&gt;.
    /// A macro file is &lt;Macro Name="..." RepeateTime="1" DelayType="false"&gt; holding one
    /// &lt;Step KeyValue Content MyContent EventType Num Delay PointX PointY/&gt; per step.
    /// </summary>
    public class MyXml
    {
        /// <summary>
        /// Index = text id; ids the language file does not hold are empty strings.
        /// </summary>
        public static List<string> liCurrentLan = new List<string>();
        public static string CurrentLan = "English";
        public static string DefaultFont = "Arial";

        /// <summary>
        /// The program folder, where Help.pdf ships.
        /// </summary>
        public string HelpFileFolderDir = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);

        /// <summary>
        /// The user's own folder, searched first for the help file.
        /// </summary>
        public string UserHelpFileFolderDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "S61");

        /// <summary>
        /// Loads Language\&lt;language&gt;.xml from the program folder into liCurrentLan and sets
        /// CurrentLan and DefaultFont. Returns false, changing nothing, when the file is missing.
        /// </summary>
        public static bool LoadLanguage(string language)
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Language", language + ".xml");
            if (!File.Exists(file))
            {
                return false;
            }
            XElement root = XDocument.Load(file).Root;
            List<string> texts = new List<string>();
            foreach (XElement text in root.Elements("Text"))
            {
                int id = (int)text.Attribute("Id");
                while (texts.Count <= id)
                {
                    texts.Add(string.Empty);
                }
                texts[id] = text.Value;
            }
            liCurrentLan = texts;
            CurrentLan = language;
            DefaultFont = (string)root.Attribute("Font");
            return true;
        }

        /// <summary>
        /// Writes the macro's name, the repeat count typed in repeatText (the macro's own when it
        /// is no number), its DelayType and the steps shown in the list.
        /// </summary>
        public void OutputMacro(string file, Macro macro, ListBox steps, string repeatText)
        {
            int repeat;
            if (!int.TryParse(repeatText, out repeat))
            {
                repeat = macro.RepeateTime;
            }
            XElement root = new XElement("Macro",
                new XAttribute("Name", macro.MacroName ?? string.Empty),
                new XAttribute("RepeateTime", repeat),
                new XAttribute("DelayType", macro.DelayType));
            foreach (LayerItem item in steps.Items.OfType<LayerItem>())
            {
                root.Add(new XElement("Step",
                    new XAttribute("KeyValue", item.KeyValue),
                    new XAttribute("Content", item.Content ?? string.Empty),
                    new XAttribute("MyContent", item.MyContent ?? string.Empty),
                    new XAttribute("EventType", item.EventType),
                    new XAttribute("Num", item.Num),
                    new XAttribute("Delay", item.Delay),
                    new XAttribute("PointX", item.PointX),
                    new XAttribute("PointY", item.PointY)));
            }
            new XDocument(root).Save(file);
        }

        /// <summary>
        /// Reads a file written by OutputMacro into MacroMain.MacroLayers and adds it as a new
        /// macro, which ends up selected. Returns false, adding nothing, for a file that is not a
        /// macro with at least one step, or when the list already holds 100 macros.
        /// </summary>
        public bool InputMacro(string file, MacroMain macroMain)
        {
            string name;
            int repeat;
            bool delayType;
            List<LayerItem> steps = new List<LayerItem>();
            try
            {
                XElement root = XDocument.Load(file).Root;
                if (root.Name != "Macro" || root.Attribute("Name") == null)
                {
                    return false;
                }
                name = (string)root.Attribute("Name");
                repeat = (int?)root.Attribute("RepeateTime") ?? 1;
                delayType = (bool?)root.Attribute("DelayType") ?? false;
                foreach (XElement step in root.Elements("Step"))
                {
                    steps.Add(new LayerItem
                    {
                        KeyValue = (int?)step.Attribute("KeyValue") ?? 0,
                        Content = (string)step.Attribute("Content") ?? string.Empty,
                        MyContent = (string)step.Attribute("MyContent") ?? string.Empty,
                        EventType = (int?)step.Attribute("EventType") ?? 0,
                        Num = (int?)step.Attribute("Num") ?? 0,
                        Delay = (int?)step.Attribute("Delay") ?? 0,
                        PointX = (int?)step.Attribute("PointX") ?? 0,
                        PointY = (int?)step.Attribute("PointY") ?? 0
                    });
                }
            }
            catch (XmlException)
            {
                return false;
            }
            catch (FormatException)
            {
                return false;
            }
            if (steps.Count == 0 || MacroMain.MacroNamesList.Count >= 100)
            {
                return false;
            }

            MacroMain.MacroLayers.Clear();
            foreach (LayerItem step in steps)
            {
                MacroMain.MacroLayers.Add(step);
            }
            // Shown before ImportMacro: selecting the new macro there clears MacroLayers and
            // reloads it from the macro, and MacroDataListBindXml needs the steps in place.
            macroMain.MacroDataListBindXml();
            Macro m = new Macro
            {
                MacroName = name,
                Number = macroMain.CopyNumber(1),
                MacroID = macroMain.AddMacroID(),
                MacroType = 0,
                IsNewMacro = true,
                RepeateTime = repeat,
                DelayType = delayType
            };
            macroMain.ImportMacro(m);
            return true;
        }
    }
}
