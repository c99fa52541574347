using System.Collections.Generic;

namespace eBag.GeometricDrawing
{
    /// <summary>
    /// A node of a subject's material catalogue (F_catalog of the catalogue reply)
    /// </summary>
    public class FolderCatalog
    {
        public string F_material_id;
        public string F_name;
        public List<FolderCatalog> F_children = new List<FolderCatalog>();
    }
}
