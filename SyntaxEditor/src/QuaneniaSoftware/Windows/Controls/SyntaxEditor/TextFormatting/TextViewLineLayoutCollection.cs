/*
 * Keeps an observable list of line layouts, exposes it to indexed range lookups by count and
 * position, and stores a line index that callers set and read.
 */
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.TextFormatting
{
  internal class TextViewLineLayoutCollection : 
    SimpleObservableCollection<TextViewLineLayout>,
    IIndexedTextRangeProviderCollection
  {
    private int lineIndex;

    int IIndexedTextRangeProviderCollection.GetCount() => this.Count;

    ITextRangeProvider IIndexedTextRangeProviderCollection.GetItem(int index)
    {
      // Each layout is returned directly as its range provider.
      return this[index];
    }

    internal int GetLineIndex() => this.lineIndex;

    internal void SetLineIndex(int value) => this.lineIndex = value;
  }
}
