/*
 * Describes one printed row: its height, brush and four edge line styles, plus an ordered list of
 * PrintColumn cells. Cells are appended through Add or replaced wholesale through Columns.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Common
{
    public class PrintRow
    {
        /// <summary>
        /// New rows start 40 high.
        /// </summary>
        private int height = 40;
        /// <summary>
        /// 行高
        /// </summary>
        public int Height
        {
            get { return height; }
            set { height = value; }
        }

        /// <summary>
        /// Defaults to the shared Brushes.Black instance.
        /// </summary>
        private Brush brush = Brushes.Black;
        /// <summary>
        /// 字体样式
        /// </summary>
        public Brush Brush
        {
            get { return brush; }
            set { brush = value; }
        }

        /// <summary>
        /// Row edge styles default to None and are held apart from each column's own edge styles.
        /// </summary>
        private LineStye _topLine;
        /// <summary>
        /// 顶线
        /// </summary>
        public LineStye TopLine
        {
            get { return _topLine; }
            set { _topLine = value; }
        }

        private LineStye _bottomLine;
        /// <summary>
        /// 底线
        /// </summary>
        public LineStye BottomLine
        {
            get { return _bottomLine; }
            set { _bottomLine = value; }
        }

        private LineStye _leftLine;
        /// <summary>
        /// 左边线
        /// </summary>
        public LineStye LeftLine
        {
            get { return _leftLine; }
            set { _leftLine = value; }
        }

        private LineStye _rightLine;
        /// <summary>
        /// 右边线
        /// </summary>
        public LineStye RightLine
        {
            get { return _rightLine; }
            set { _rightLine = value; }
        }

        /// <summary>
        /// Created empty in the constructor, but the Columns setter can swap in another list or
        /// null, after which Add works on that list or throws.
        /// </summary>
        private List<PrintColumn> _cols;
        /// <summary>
        /// 列外观
        /// </summary>
        public List<PrintColumn> Columns
        {
            get { return _cols; }
            set { _cols = value; }
        }
        public PrintRow()
        {
            _cols = new List<PrintColumn>();
        }

        /// <summary>
        /// Appends at the end, so list order follows call order, and the same PrintColumn can be
        /// added more than once.
        /// </summary>
        public void Add(PrintColumn printColumn)
        {
            _cols.Add(printColumn);
        }
    }
}
