// Stand-in for the netDxf library (not served): the table records netDxf.Tables.Layer and Linetype that
// the suite assigns to its entities. Only the members the suite calls.
namespace netDxf.Tables
{
    public class Linetype
    {
        public string Name { get; private set; }
        public Linetype(string name) { Name = name; }

        public static Linetype ByLayer { get { return new Linetype("ByLayer"); } }
        public static Linetype ByBlock { get { return new Linetype("ByBlock"); } }
        public static Linetype Continuous { get { return new Linetype("Continuous"); } }
    }

    public class Layer
    {
        public string Name { get; private set; }
        public AciColor Color { get; set; }
        public Linetype Linetype { get; set; }
        public bool IsVisible { get; set; }

        public Layer(string name)
        {
            Name = name;
            Color = AciColor.Default;
            Linetype = Linetype.Continuous;
            IsVisible = true;
        }

        public static Layer Default { get { return new Layer("0"); } }
    }
}
