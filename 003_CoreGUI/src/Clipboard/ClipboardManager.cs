/*
 * Saves the clipboard's content as a pair of data and format code, and later writes it back, so a
 * caller can use the clipboard and then restore what was there. Codes 0 to 5 are text formats, 6
 * is an image, 7 an audio stream and 8 a file drop list. Saving keeps only the first format found,
 * checking text, then image, audio and file list. A null pair means nothing recognised was saved,
 * and restoring it clears the clipboard.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Windows;
using System.Windows.Media.Imaging;

namespace Core.GUI.Clipboard
{
    public static class ClipboardManager
    {
        public static void RestoreClipBoardInformation(Tuple<object, int> clipboardValue)
        {
            if (clipboardValue == null)
            {
                System.Windows.Clipboard.Clear();
            }
            else
            {
                // A code outside 0 to 8 matches no case, so the clipboard is left as it is, not
                // cleared.
                switch (clipboardValue.Item2)
                {
                    case 0:
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                        // The cast works because the saved codes equal the TextDataFormat values:
                        // Text 0, UnicodeText 1, Rtf 2, Html 3, CommaSeparatedValue 4, Xaml 5. For
                        // example, HTML saved with code 3 is restored as TextDataFormat.Html.
                        System.Windows.Clipboard.SetText(clipboardValue.Item1 as string, (TextDataFormat)clipboardValue.Item2);
                        break;

                    case 6:
                        System.Windows.Clipboard.SetImage(clipboardValue.Item1 as BitmapSource);
                        break;

                    case 7:
                        System.Windows.Clipboard.SetAudio(clipboardValue.Item1 as Stream);
                        break;

                    case 8:
                        System.Windows.Clipboard.SetFileDropList(clipboardValue.Item1 as System.Collections.Specialized.StringCollection);
                        break;
                }
            }
        }

        public static Tuple<object, int> SaveClipBoardInformation()
        {
            Tuple<object, int> tuple = null;

            if (System.Windows.Clipboard.ContainsText())
            {
                // When several text formats are present, plain Text wins, then Rtf, Html,
                // UnicodeText, Xaml and CSV, in that order.
                if (System.Windows.Clipboard.ContainsText(TextDataFormat.Text))
                {
                    tuple = new Tuple<object, int>(System.Windows.Clipboard.GetText(TextDataFormat.Text), 0);
                }
                else if (System.Windows.Clipboard.ContainsText(TextDataFormat.Rtf))
                {
                    tuple = new Tuple<object, int>(System.Windows.Clipboard.GetText(TextDataFormat.Rtf), 2);
                }
                else if (System.Windows.Clipboard.ContainsText(TextDataFormat.Html))
                {
                    tuple = new Tuple<object, int>(System.Windows.Clipboard.GetText(TextDataFormat.Html), 3);
                }
                else if (System.Windows.Clipboard.ContainsText(TextDataFormat.UnicodeText))
                {
                    tuple = new Tuple<object, int>(System.Windows.Clipboard.GetText(TextDataFormat.UnicodeText), 1);
                }
                else if (System.Windows.Clipboard.ContainsText(TextDataFormat.Xaml))
                {
                    tuple = new Tuple<object, int>(System.Windows.Clipboard.GetText(TextDataFormat.Xaml), 5);
                }
                else if (System.Windows.Clipboard.ContainsText(TextDataFormat.CommaSeparatedValue))
                {
                    tuple = new Tuple<object, int>(System.Windows.Clipboard.GetText(TextDataFormat.CommaSeparatedValue), 4);
                }
            }
            else if (System.Windows.Clipboard.ContainsImage())
            {
                tuple = new Tuple<object, int>(System.Windows.Clipboard.GetImage(), 6);
            }
            else if (System.Windows.Clipboard.ContainsAudio())
            {
                tuple = new Tuple<object, int>(System.Windows.Clipboard.GetAudioStream(), 7);
            }
            else if (System.Windows.Clipboard.ContainsFileDropList())
            {
                tuple = new Tuple<object, int>(System.Windows.Clipboard.GetFileDropList(), 8);
            }

            // Null when none of the formats above is present; passing it back to
            // RestoreClipBoardInformation clears the clipboard.
            return tuple;
        }
    }
}
