/*
 * Shared enums for text alignment and edge line styles of printed columns and rows.
 */
namespace Common
{
    /// <summary>
    /// 文本对齐方式
    /// </summary>
    public enum TextAlignment
    {
        Left,
        Center,
        Right
    }

    public enum LineStye
    {
        None,
        Solid,
        Bold,
        Dot,
    }
}
