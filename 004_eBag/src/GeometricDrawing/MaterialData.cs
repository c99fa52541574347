namespace eBag.GeometricDrawing
{
    /// <summary>
    /// A material of a catalogue page: its node, its id and the address of its picture
    /// </summary>
    public class MaterialData
    {
        public string F_parent_id;
        public string F_material_id;
        public string F_material_uri;
    }
}
