/*
 * Saves and restores a blackboard template layout as a binary-serialized list of GridData records,
 * one per Grid on the board, each holding size, canvas position and a type code for the ruled
 * control it contains. SaveGrids walks a UIElementCollection, turns each Grid into a record
 * through GetGridType and writes a new file. GetGrids reads the file back through TemplatesBinder
 * and rebuilds Grids with DataToGrid, which also marks them editable and selectable for the drag
 * helpers. Codes 1, 2 and 3 have to match between GetGridType and DataToGrid, or reloaded grids
 * get the wrong child.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Controls;
using System.Windows.Media;
using eBag.BlackBoard.Toolbox;


namespace eBag.BlackBoard
{
    [Serializable]
    internal class TemplatesFile
    {
        private readonly List<GridData> _grids = new List<GridData>();

        public TemplatesFile()
        {

        }

        /// <summary>
        /// Returns null when the file is absent, otherwise one Grid per stored record in saved
        /// order. A type the binder rejects, or a corrupt file, throws out of Deserialize.
        /// </summary>
        public static List<Grid> GetGrids(string path)
        {
            if (File.Exists(path))
            {
                using (var fs = new FileStream(path, FileMode.Open))
                {
                    BinaryFormatter bf = new BinaryFormatter();
                    bf.Binder = new TemplatesBinder();
                    var file = (TemplatesFile)bf.Deserialize(fs);
                    var grids = new List<Grid>();
                    foreach (var gridData in file._grids)
                    {
                        grids.Add(DataToGrid(gridData));
                    }

                    return grids;
                }
            }
            return null;
        }

        /// <summary>
        /// Does nothing when the file already exists, so callers replacing a layout must delete it
        /// first. Non-Grid children are skipped. No binder is set here; the type names written are
        /// the ones TemplatesBinder matches when reading.
        /// </summary>
        public static void SaveGrids(string path, UIElementCollection gridCollection)
        {
            if (!File.Exists(path))
            {
                using (var fs = new FileStream(path, FileMode.Create))
                {
                    var file = new TemplatesFile();
                    foreach (var grid in gridCollection)
                    {
                        if (grid is Grid)
                        {
                            file._grids.Add(new GridData((Grid)grid));
                        }
                    }

                    BinaryFormatter bf = new BinaryFormatter();
                    bf.Serialize(fs, file);
                }
            }
        }

        private static readonly SolidColorBrush _controlableColor =
            new SolidColorBrush((Color)ColorConverter.ConvertFromString("#01FFFFFF"));
        /// <summary>
        /// Code 0 or any unknown code leaves the grid without a child. Only code 3 gets equal
        /// scaling from the drag helper.
        /// </summary>
        private static Grid DataToGrid(GridData gridData)
        {
            var grid = new Grid();
            grid.SetValue(Grid.WidthProperty, gridData.Width);
            grid.SetValue(Grid.HeightProperty, gridData.Height);
            grid.SetValue(Canvas.LeftProperty, gridData.Left);
            grid.SetValue(Canvas.TopProperty, gridData.Top);
            switch (gridData.Type)
            {
                case 1:
                    grid.Children.Add(new PinyinHome());
                    break;
                case 2:
                    grid.Children.Add(new PinyinHomeWithDottedLine());
                    break;
                case 3:
                    grid.Children.Add(new TIANChineseHome());
                    grid.SetValue(eBag.BlackBoard.DragHelper.DragHelperBase.IsEqualScalingProperty, true);
                    break;
            }
            // Every rebuilt grid, whatever its code, is made hit-testable and given the shared
            // _controlableColor background plus the editable and selectable flags.
            grid.SetValue(Grid.IsHitTestVisibleProperty, true);
            grid.SetValue(Grid.BackgroundProperty, _controlableColor);
            grid.SetValue(eBag.BlackBoard.DragHelper.DragControlHelper.IsEditableProperty, true);
            grid.SetValue(eBag.BlackBoard.DragHelper.DragControlHelper.IsSelectableProperty, true);
            return grid;
        }

        /// <summary>
        /// Only a grid whose single child is one of the three controls gets a nonzero code. A grid
        /// with no children, several children or another child type is saved as 0 and reloads
        /// empty.
        /// </summary>
        private static int GetGridType(Grid grid)
        {
            if (grid.Children.Count == 1)
            {
                var element = grid.Children[0];
                switch (element)
                {
                    case PinyinHome _:
                        return 1;
                    case PinyinHomeWithDottedLine _:
                        return 2;
                    case TIANChineseHome _:
                        return 3;
                }
            }
            return 0;
        }

        private sealed class TemplatesBinder : SerializationBinder
        {
            /// <summary>
            /// Maps type names to local types and ignores the assembly name. List&lt;GridData&gt;
            /// is matched by the start of its generic type name, up to the comma before the
            /// element's assembly. Any other name throws SerializationException, which aborts the
            /// whole load.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                if (typeName == typeof(TemplatesFile).FullName)
                {
                    return typeof(TemplatesFile);
                }
                if (typeName == typeof(GridData).FullName)
                {
                    return typeof(GridData);
                }
                if (typeName == typeof(GridData[]).FullName)
                {
                    return typeof(GridData[]);
                }
                if (typeName != null
                    && typeName.StartsWith("System.Collections.Generic.List`1[[" + typeof(GridData).FullName + ","))
                {
                    return typeof(List<GridData>);
                }
                throw new SerializationException("Unexpected type in template file: " + typeName);
            }
        }

        /// <summary>
        /// BinaryFormatter stores the auto-property backing fields, so renaming a property changes
        /// the field names stored in files.
        /// </summary>
        [Serializable]
        private struct GridData
        {
            public double Width { get; private set; }
            public double Height { get; private set; }
            public double Left { get; private set; }
            public double Top { get; private set; }
            public int Type { get; private set; }

            public GridData(double width, double height, double left, double top, int type)
            {
                Width = width;
                Height = height;
                Left = left;
                Top = top;
                Type = type;
            }

            public GridData(Grid grid)
            {
                Width = grid.Width;
                Height = grid.Height;
                // An unset Canvas.Left or Top reads back as NaN, as does an unset Width or Height;
                // such values are stored unchanged.
                Left = (double) grid.GetValue(Canvas.LeftProperty);
                Top = (double) grid.GetValue(Canvas.TopProperty);
                Type = TemplatesFile.GetGridType(grid);
            }
        }
    }
}
