/*
 * Redraws a TextBox's selection as a see-through overlay while the box lacks keyboard focus,
 * because a focused TextBox paints its own selection. The adorner registers itself under its
 * editor when built, and SetSuppress switches drawing off. OnRender draws a selection on one
 * visual line as a single rectangle. A selection over several lines is clipped to the visible
 * lines and drawn as one rectangle per line, and all of them are filled together with the system
 * highlight brush.
 */
#pragma warning disable 1591

namespace WPFC
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Media;

    // CRichEditCtrl
    // To highlight the selected text in the WPF TextBox if it loses focus
    // The WPF TextBox is not like any WinForm control that the selected text can keep highlighted if it loses focus.
    // The only way to achieve that in WPF TextBox is re-draw the selection!
    public class SelectionHighlightAdorner : Adorner
    {
        private bool _suppress;     // It's true if AddText() is running
        private TextBox _editor;

        public SelectionHighlightAdorner(TextBox editor) : base(editor)
        {
            _editor = editor; _suppress = false;
            // Registers this adorner in WPFCTextBox.dictHighlightAdorner, keyed by its editor, so
            // code holding only the TextBox can reach the adorner for that box.
            WPFCTextBox.dictHighlightAdorner.Add(editor, this);
        }

        public void SetSuppress(bool suppress)
        {
            _suppress = suppress;
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            // Draws only when text is selected, the editor has no keyboard focus and drawing isn't
            // suppressed. Otherwise nothing is rendered and the TextBox's own selection is all
            // that shows.
            if (_editor.SelectionLength > 0 && !_editor.IsKeyboardFocused && !_suppress)
            {
                Rect rectSelectionStart, rectSelectionEnd, rectInvalidateBoth, rectLine;
                int selectionStart, selectionEnd;

                Rect viewRect = new Rect(0, 0, _editor.ActualWidth, _editor.ActualHeight);

                // restrict highlight to drawing upon the editor
                drawingContext.PushClip(new RectangleGeometry(viewRect));

                // coordinates of selection in editor that's visible in viewRect
                selectionStart = _editor.SelectionStart;
                // selectionEnd is the index just past the last selected character; e.g. start 4
                // and length 3 give 7.
                selectionEnd = _editor.SelectionLength + selectionStart;

                rectSelectionStart = _editor.GetRectFromCharacterIndex(selectionStart);
                rectSelectionEnd = _editor.GetRectFromCharacterIndex(selectionEnd);
                var geo = new GeometryGroup();

                // Equal tops mean both ends sit on the same visual line, so one rectangle from the
                // start's top-left to the end's bottom-right covers it.
                if (rectSelectionStart.Top == rectSelectionEnd.Top)
                {
                    Point ptRightBottom = rectSelectionEnd.BottomRight;
                    Point ptLeftTop = rectSelectionStart.TopLeft;
                    rectInvalidateBoth = new Rect(ptLeftTop, ptRightBottom);
                    geo.Children.Add(new RectangleGeometry(rectInvalidateBoth));
                }
                else
                {
                    // So, images of selection start and end are not in the same line!!!
                    int nActualSelectStart = selectionStart;
                    int firstVisibleLineIndex = _editor.GetFirstVisibleLineIndex();
                    int lastVisibleLineIndex = _editor.GetLastVisibleLineIndex();

                    // A selection that starts above the view is restarted at the first character
                    // of the line just above the first visible one, so drawing begins near the
                    // view. The LineCount test keeps that line index in range.
                    if (_editor.GetLineIndexFromCharacterIndex(selectionStart) < firstVisibleLineIndex && _editor.LineCount > firstVisibleLineIndex)
                    {
                        // Hide a partial line at top!
                        nActualSelectStart = _editor.GetCharacterIndexFromLineIndex(firstVisibleLineIndex - 1);
                        rectSelectionStart = _editor.GetRectFromCharacterIndex(nActualSelectStart);
                    }

                    // Likewise, an end below the view is moved to the first character of the line
                    // just below the last visible one.
                    if (_editor.GetLineIndexFromCharacterIndex(selectionEnd) > lastVisibleLineIndex && _editor.LineCount > lastVisibleLineIndex)
                    {
                        selectionEnd = _editor.GetCharacterIndexFromLineIndex(lastVisibleLineIndex + 1);
                        rectSelectionEnd = _editor.GetRectFromCharacterIndex(selectionEnd);
                    }

                    double lineHeight = rectSelectionStart.Height;
                    double rectLeft = rectSelectionStart.Left;
                    double rectTop = rectSelectionStart.Top;
                    int nCurrPos = nActualSelectStart;
                    int top = 0;
                    // bottom counts the line steps from start to end, so the loop draws bottom+1
                    // rectangles; e.g. tops 0 and 48 with 16-pixel lines give bottom 3 and four
                    // rectangles. Every line is taken to have the start line's height.
                    int bottom = (int)Math.Round((rectSelectionEnd.Top - rectSelectionStart.Top) / lineHeight);

                    while (top <= bottom)
                    {
                        int lineIdxOfCurrPos, lineLength, charIdxOfLineEnd, charIdxOfLineEnd2;
                        double width;

                        // Now draw highlight line by line
                        lineIdxOfCurrPos = _editor.GetLineIndexFromCharacterIndex(nCurrPos);
                        lineLength = _editor.GetLineLength(lineIdxOfCurrPos);
                        charIdxOfLineEnd = _editor.GetCharacterIndexFromLineIndex(lineIdxOfCurrPos) + lineLength;

                        // Each line's highlight stops at the character before the next line's
                        // start, or at selectionEnd if that comes first, so the last line ends
                        // where the selection does.
                        charIdxOfLineEnd2 = charIdxOfLineEnd - 1;
                        if (charIdxOfLineEnd2 > selectionEnd)
                        {
                            charIdxOfLineEnd2 = selectionEnd;
                        }

                        Rect rectEnd = _editor.GetRectFromCharacterIndex(charIdxOfLineEnd2);
                        width = rectEnd.Right - rectLeft;
                        // A line with no width, such as an empty one, still gets a 5-pixel sliver
                        // so the selection visibly passes through it.
                        if (Math.Round(width) <= 0)
                            width = 5;

                        rectLine = new Rect(rectLeft, rectTop, width, lineHeight);
                        geo.Children.Add(new RectangleGeometry(rectLine));

                        // next to drawing   
                        nCurrPos = charIdxOfLineEnd;
                        Rect rectNext = _editor.GetRectFromCharacterIndex(nCurrPos);
                        rectLeft = rectNext.Left;
                        rectTop = rectNext.Top;

                        top++;
                    }  // while  // end of drawing
                }

                // highlight
                drawingContext.PushOpacity(0.4);
                // At the 0.4 opacity pushed just above, the highlight tints the text rather than
                // hiding it.
                drawingContext.DrawGeometry(SystemColors.HighlightBrush, null, geo);
            }
        }
    }
#pragma warning restore 1591
}
