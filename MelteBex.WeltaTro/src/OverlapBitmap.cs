using System;
using System.Collections.Generic;

namespace MelteBex.WeltaTro;

/// <summary>
/// Ranks rectangles by stacking. The plane is cut into cells along every rectangle edge, and each
/// cell holds the highest rank that covers it, with 0 meaning uncovered.
/// </summary>
public class OverlapBitmap
{
    const int Spacing = 4;
    const int SpacingBottom = 4;
    const int SpacingLeft = 0;
    const int SpacingTop = 0;
    const uint InitialColor = 0u;

    class Column
    {
        /// <summary>
        /// Indexed by position in Verticals; the entry count always equals Verticals.Count.
        /// </summary>
        public readonly List<UInt32> List;

        /// <summary>
        /// Splits a cell in two by copying its value, so both halves keep the color of the original
        /// cell.
        /// </summary>
        public void InsertBefore(Int32 index)
        {
            UInt32 value = this.List[index];
            this.List.Insert(index, value);
        }

        public Column(ICollection<UInt32> collection)
        {
            this.List = new List<UInt32>(collection.Count);

            foreach (UInt32 item in collection)
            {
                this.List.Add(item);
            }
        }
    }
    readonly List<Column> Columns = new();
    readonly List<int> Horizontals = new();
    readonly List<int> Verticals = new();

    /// <summary>
    /// Initialize the bitmap
    /// </summary>
    public OverlapBitmap()
    {
        // One cell and one sentinel line at Int32.MaxValue per axis, so every coordinate falls
        // inside some cell and a binary search never runs past the end.
        this.Columns.Add(new Column(new UInt32[1]));
        this.Horizontals.Add(Int32.MaxValue);
        this.Verticals.Add(Int32.MaxValue);
    }

    /// <summary>
    /// Add a rectangle to the bit map. It is enlarged around right and bottom to make space
    /// for a shadow.
    /// </summary>
    /// <param name="left">Start directly behind this horizontal coordinate</param>
    /// <param name="right">Enlarge till 4 pixels behind this horizontal coordinate</param>
    /// <param name="top">Start directly behind this vertical coordinate</param>
    /// <param name="bottom">Enlarge till 4 pixels below this vertical coordinate</param>
    /// <returns>The rank of the rectangle (1..) considering all other rectangles</returns>
    public UInt32 AddRectangleWithShadow(int left, int right, int top, int bottom)
    {
        return this.AddRectangle(left, right + Spacing, top, bottom + Spacing);
    }


    /// <summary>
    /// Add a rectangle to the bit map.
    /// </summary>
    /// <param name="left">Start directly behind this horizontal coordinate</param>
    /// <param name="right">End exactly with this horizontal coordinate</param>
    /// <param name="top">Start directly behind this vertical coordinate</param>
    /// <param name="bottom">End exactly with this vertical coordinate</param>
    /// <returns>The rank of the rectangle (1..) considering all other rectangles</returns>
    public UInt32 AddRectangle(int left, int right, int top, int bottom)
    {
        // Add lines that intersect exactly with the borders
        this.AddVertical(left);
        this.AddVertical(right);
        this.AddHorizontal(top);
        this.AddHorizontal(bottom);

        // Find matching indices in the lists
        int startH;
        // After the Add calls every border is an existing line, so each lookup is an exact match
        // and start is that line's index.
        this.LocateHorizontal(this.Verticals, left, out _, out startH);
        int endH;
        this.LocateHorizontal(this.Verticals, right, out _, out endH);
        int startV;
        this.LocateHorizontal(this.Horizontals, top, out _, out startV);
        int endV;
        this.LocateHorizontal(this.Horizontals, bottom, out _, out endV);

        // Collect the maximum of the values in the rectangle
        UInt32 stackHeight = 0;
        // The cells between the left and right lines and between the top and bottom lines are
        // exactly the rectangle's area; for an empty rectangle the loops never run and the result
        // is 1.
        for (int h = startH; h < endH; ++h)
        {
            for (int v = startV; v < endV; ++v)
            {
                stackHeight = Math.Max(stackHeight, this.GetCellColor(h, v));
            }
        }

        // Raise it above all covered rectangles
        ++stackHeight;

        // Recolor the rectangle with the new color
        this.SetRectangle(startH, endH, startV, endV, stackHeight);

        // Return the color, which is also the rank
        return stackHeight;
    }

    /// <summary>
    /// Get the color at the specified position
    /// </summary>
    /// <param name="horizontal">The horizontal coordinate</param>
    /// <param name="vertical">The vertical coordinate</param>
    /// <returns>The lowest color of the cells that touch these coordinates</returns>
    public UInt32 GetColor(int horizontal, int vertical)
    {
        int column, row;
        // On a line the cells on both sides touch the point, and the lowest of them is reported.
        this.LocateCell(horizontal, vertical, out column, out row);

        return this.Columns[column].List[row];
    }

    void SetRectangle(int left, int right, int top, int bottom, uint color)
    {
        for (int h = left; h < right; ++h)
        {
            for (int v = top; v < bottom; ++v)
            {
                this.SetColor(h, v, color);
            }
        }
    }
    /// <summary>
    /// The arguments are swapped on purpose: Columns is indexed by the vertical position and each
    /// list by the horizontal one.
    /// </summary>
    UInt32 GetCellColor(int horizontal, int vertical)
    {
        return this.Columns[vertical].List[horizontal];
    }
    UInt32 SetColor(int horizontal, int vertical, UInt32 color)
    {
        return this.Columns[vertical].List[horizontal] = color;
    }

    void LocateCell(int horizontal, int vertical, out int column, out int row)
    {
        int startV, beforeEndV;
        this.LocateHorizontal(this.Horizontals, vertical, out startV, out beforeEndV);
        int startH, beforeEndH;
        this.LocateHorizontal(this.Verticals, horizontal, out startH, out beforeEndH);

        uint colorTopLeft = this.Columns[startV].List[startH];
        uint colorTopRight = this.Columns[startV].List[beforeEndH];

        uint colorBottomLeft = this.Columns[beforeEndV].List[startH];
        uint colorBottomRight = this.Columns[beforeEndV].List[beforeEndH];

        uint colorAround = Math.Min(Math.Min(colorTopLeft, colorTopRight), Math.Min(colorBottomLeft, colorBottomRight));

        if (colorTopLeft == colorAround)
        {
            column = startV;
            row = startH;
        }
        else if (colorTopRight == colorAround)
        {
            column = startV;
            row = beforeEndH;
        }
        else if (colorBottomLeft == colorAround)
        {
            column = beforeEndV;
            row = startH;
        }
        else
        {
            column = beforeEndV;
            row = beforeEndH;
        }
    }

    /// <summary>
    /// An exact hit returns that line and the next one; a miss returns the same index twice, the
    /// cell that contains the value.
    /// </summary>
    void LocateHorizontal(List<int> list, int value, out int start, out int beforeEnd)
    {
        int index = list.BinarySearch(value);
        if (index < 0)
        {
            // Value is not in list, but inverted index says where it would fit.
            start = ~index;
            beforeEnd = start;
        }
        else
        {
            // The given value exactly matches a line, so we get this one and the next 
            // one with binary search
            start = index;
            beforeEnd = start + 1;
        }
    }

    void AddVertical(int horizontal)
    {
        int index = this.Verticals.BinarySearch(horizontal);
        if (index < 0)
        {
            // Add new abscissa coordinate
            this.Verticals.Insert(~index, horizontal);

            // Split all columns
            foreach (Column column in this.Columns)
            {
                // Every column gains one entry, which keeps all columns the same length as
                // Verticals.
                column.InsertBefore(~index);
            }
        }
    }

    void AddHorizontal(int vertical)
    {
        int index = this.Horizontals.BinarySearch(vertical);
        if (index < 0)
        {
            // Add new ordinate coordinate
            this.Horizontals.Insert(~index, vertical);

            // Duplicate the column that is split
            Column before = this.Columns[~index];
            // Copies the column that holds the new line, so both new rows start with the same
            // colors.
            Column created = new Column(before.List);

            this.Columns.Insert(~index, created);
        }
    }
}
