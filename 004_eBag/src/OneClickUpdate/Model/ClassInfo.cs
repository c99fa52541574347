/*
 * Holds one class's id, name and subject id as strings; UpdatingWindow reads the id and name from
 * the selected item.
 */
using System;

namespace eBag.OneClickUpdate.Model
{
    public class ClassInfo
    {
        public String F_class_id { get; set; }
        public String F_class_name { get; set; }
        public String F_subject_id { get; set; }
    }
}
