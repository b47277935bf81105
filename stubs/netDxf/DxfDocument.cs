// Stand-in for the netDxf library (not served): netDxf.DxfDocument, a drawing that collects entities and
// saves itself as an ASCII DXF file (HEADER, TABLES, BLOCKS, ENTITIES, OBJECTS) that DXF readers accept.
// Only the members the suite calls; DxfWriter is its helper.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using netDxf.Entities;
using netDxf.Tables;
using netDxf.Units;

namespace netDxf
{
    public class Viewport
    {
        public bool ShowGrid { get; set; }
    }

    public class DrawingVariables
    {
        public DrawingUnits InsUnits { get; set; }
        public DrawingVariables() { InsUnits = DrawingUnits.Unitless; }
    }

    public class DxfDocument
    {
        private readonly List<EntityObject> entities = new List<EntityObject>();

        public Viewport Viewport { get; private set; }
        public DrawingVariables DrawingVariables { get; private set; }

        public DxfDocument()
        {
            Viewport = new Viewport { ShowGrid = true };
            DrawingVariables = new DrawingVariables();
        }

        public IEnumerable<EntityObject> Entities { get { return entities; } }

        /// <summary>
        /// Here the entity is only appended to the list, and its layer and line type are gathered
        /// at save time. netDxf registers them in the document's tables when the entity is added.
        /// </summary>
        public void AddEntity(EntityObject entity)
        {
            if (entity == null) throw new ArgumentNullException("entity");
            entities.Add(entity);
        }

        /// <summary>Writes the drawing to a file as ASCII DXF; false when the file cannot be written.</summary>
        public bool Save(string file)
        {
            try
            {
                File.WriteAllText(file, ToDxf(), Encoding.ASCII);
                return true;
            }
            catch (IOException) { return false; }
            catch (UnauthorizedAccessException) { return false; }
        }

        internal string ToDxf()
        {
            // The layers and line types are the ones the entities use, by name.
            var layers = new List<Layer> { Layer.Default };
            var linetypes = new List<string> { "ByBlock", "ByLayer", "Continuous" };
            foreach (EntityObject e in entities)
            {
                if (layers.All(l => l.Name != e.Layer.Name)) layers.Add(e.Layer);
                foreach (string lt in new[] { e.Linetype.Name, e.Layer.Linetype.Name })
                    if (!linetypes.Contains(lt, StringComparer.OrdinalIgnoreCase)) linetypes.Add(lt);
            }

            var w = new DxfWriter();
            string modelSpace = w.Handle(), paperSpace = w.Handle();

            // Only six tables are written here. netDxf also writes the DIMSTYLE, UCS and VIEW
            // tables that a DXF file of this version carries.
            w.Section("TABLES");
            string t = w.BeginTable("VPORT", 1);
            w.BeginRecord("VPORT", t, "AcDbViewportTableRecord", "*Active");
            w.Write(10, 0.0); w.Write(20, 0.0); w.Write(11, 1.0); w.Write(21, 1.0);
            w.Write(12, 0.0); w.Write(22, 0.0); w.Write(40, 297.0); w.Write(41, 1.5);
            w.Write(76, Viewport.ShowGrid ? "1" : "0");
            w.Write(0, "ENDTAB");

            t = w.BeginTable("LTYPE", linetypes.Count);
            foreach (string lt in linetypes)
            {
                w.BeginRecord("LTYPE", t, "AcDbLinetypeTableRecord", lt);
                w.Write(3, lt == "Continuous" ? "Solid line" : "");
                w.Write(72, "65"); w.Write(73, "0"); w.Write(40, 0.0);
            }
            w.Write(0, "ENDTAB");

            t = w.BeginTable("LAYER", layers.Count);
            foreach (Layer l in layers)
            {
                w.BeginRecord("LAYER", t, "AcDbLayerTableRecord", l.Name);
                int index = l.Color.IsByLayer || l.Color.Index == 0 ? 7 : l.Color.Index;
                w.Write(62, (l.IsVisible ? index : -index).ToString());
                if (l.Color.TrueColor.HasValue) w.Write(420, (l.Color.TrueColor.Value.ToArgb() & 0xFFFFFF).ToString());
                w.Write(6, l.Linetype.Name);
            }
            w.Write(0, "ENDTAB");

            t = w.BeginTable("STYLE", 1);
            w.BeginRecord("STYLE", t, "AcDbTextStyleTableRecord", "Standard");
            w.Write(40, 0.0); w.Write(41, 1.0); w.Write(50, 0.0); w.Write(71, "0"); w.Write(42, 2.5); w.Write(3, "txt"); w.Write(4, "");
            w.Write(0, "ENDTAB");

            t = w.BeginTable("APPID", 1);
            w.BeginRecord("APPID", t, "AcDbRegAppTableRecord", "ACAD");
            w.Write(0, "ENDTAB");

            t = w.BeginTable("BLOCK_RECORD", 2);
            foreach (var br in new[] { Tuple.Create(modelSpace, "*Model_Space"), Tuple.Create(paperSpace, "*Paper_Space") })
                w.BeginRecord("BLOCK_RECORD", t, "AcDbBlockTableRecord", br.Item2, br.Item1);
            w.Write(0, "ENDTAB");
            w.Write(0, "ENDSEC");

            w.Section("BLOCKS");
            foreach (var br in new[] { Tuple.Create(modelSpace, "*Model_Space"), Tuple.Create(paperSpace, "*Paper_Space") })
            {
                w.Write(0, "BLOCK"); w.Write(5, w.Handle()); w.Write(330, br.Item1);
                w.Write(100, "AcDbEntity"); w.Write(8, "0"); w.Write(100, "AcDbBlockBegin");
                w.Write(2, br.Item2); w.Write(70, "0"); w.Point(10, new Vector3(0, 0, 0)); w.Write(3, br.Item2); w.Write(1, "");
                w.Write(0, "ENDBLK"); w.Write(5, w.Handle()); w.Write(330, br.Item1);
                w.Write(100, "AcDbEntity"); w.Write(8, "0"); w.Write(100, "AcDbBlockEnd");
            }
            w.Write(0, "ENDSEC");

            w.Section("ENTITIES");
            foreach (EntityObject e in entities)
            {
                w.Write(0, e.DxfName); w.Write(5, w.Handle()); w.Write(330, modelSpace);
                w.Write(100, "AcDbEntity"); w.Write(8, e.Layer.Name);
                if (!string.Equals(e.Linetype.Name, "ByLayer", StringComparison.OrdinalIgnoreCase)) w.Write(6, e.Linetype.Name);
                if (!e.Color.IsByLayer)
                {
                    w.Write(62, e.Color.Index.ToString());
                    if (e.Color.TrueColor.HasValue) w.Write(420, (e.Color.TrueColor.Value.ToArgb() & 0xFFFFFF).ToString());
                }
                e.WriteData(w);
            }
            w.Write(0, "ENDSEC");

            w.Section("OBJECTS");
            string root = w.Handle(), groups = w.Handle();
            w.Write(0, "DICTIONARY"); w.Write(5, root); w.Write(330, "0"); w.Write(100, "AcDbDictionary"); w.Write(281, "1");
            w.Write(3, "ACAD_GROUP"); w.Write(350, groups);
            w.Write(0, "DICTIONARY"); w.Write(5, groups); w.Write(330, root); w.Write(100, "AcDbDictionary"); w.Write(281, "1");
            w.Write(0, "ENDSEC");
            w.Write(0, "EOF");

            var head = new DxfWriter();
            head.Section("HEADER");
            // The header holds just these three variables, with the version fixed at AC1018.
            // netDxf writes the version the document is set to and many more header variables.
            head.Write(9, "$ACADVER"); head.Write(1, "AC1018");
            head.Write(9, "$INSUNITS"); head.Write(70, ((int)DrawingVariables.InsUnits).ToString());
            head.Write(9, "$HANDSEED"); head.Write(5, w.Handle());
            head.Write(0, "ENDSEC");
            return head.ToString() + w.ToString();
        }
    }

    /// <summary>Writes group code / value pairs: the code right-aligned in three columns, numbers in plain decimals.</summary>
    internal class DxfWriter
    {
        private readonly StringBuilder sb = new StringBuilder();
        private int nextHandle = 1;

        public string Handle() { return (nextHandle++).ToString("X"); }

        public void Write(int code, string value)
        {
            sb.Append(code.ToString().PadLeft(3)).Append("\r\n").Append(value).Append("\r\n");
        }

        public void Write(int code, double value)
        {
            Write(code, value.ToString("0.0###############", CultureInfo.InvariantCulture));
        }

        public void Point(int code, Vector3 p)
        {
            Write(code, p.X);
            Write(code + 10, p.Y);
            Write(code + 20, p.Z);
        }

        public void Section(string name)
        {
            Write(0, "SECTION");
            Write(2, name);
        }

        public string BeginTable(string name, int count)
        {
            string h = Handle();
            Write(0, "TABLE"); Write(2, name); Write(5, h); Write(330, "0");
            Write(100, "AcDbSymbolTable"); Write(70, count.ToString());
            return h;
        }

        public void BeginRecord(string type, string table, string subclass, string name, string handle = null)
        {
            Write(0, type); Write(5, handle ?? Handle()); Write(330, table);
            Write(100, "AcDbSymbolTableRecord"); Write(100, subclass);
            Write(2, name); Write(70, "0");
        }

        public override string ToString() { return sb.ToString(); }
    }
}
