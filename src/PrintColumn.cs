/*
 * Holds the layout of one printed cell: width, font, brush, four edge line styles, display text
 * and alignment. Each is a plain get/set property over a private field with a default, so a new
 * PrintColumn is usable without any setup.
 */
using System.Drawing;

namespace Common
{
    public class PrintColumn
    {
        /// <summary>
        /// New columns start 100 wide, and the property stores whatever value it is given.
        /// </summary>
        private int width = 100;
        /// <summary>
        /// 列宽
        /// </summary>
        public int Width
        {
            get { return width; }
            set { width = value; }
        }


        /// <summary>
        /// 字体
        /// </summary>
        private Font font = new Font("宋体", 12);
        /// <summary>
        /// 字体
        /// </summary>
        public Font Font
        {
            get { return font; }
            set { font = value; }
        }

        /// <summary>
        /// 字体样式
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
        /// All four edge styles start as None, the enum's first value, until set.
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
        /// Starts as an empty string rather than null.
        /// </summary>
        private string valueText = "";
        /// <summary>
        /// 当前单元格显示的文本
        /// </summary>
        public string Value
        {
            get { return valueText; }
            set { valueText = value; }
        }

        /// <summary>
        /// Defaults to Left, the first TextAlignment value.
        /// </summary>
        private TextAlignment _textAlignment;
        public TextAlignment TextAlignment
        {
            get { return _textAlignment; }
            set { _textAlignment = value; }
        }
    }




}
