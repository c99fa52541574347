/*
 * Value type holding an options array, an integer type and des.
 */
namespace eBag.DataStruct
{
	internal struct CoursewareData
	{
		public string[] options;

		public int type;

		public string des;
	}
}
