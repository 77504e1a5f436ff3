// PDFsharp 6 renamed the font style enum that the report code uses as XFontStyle.
global using XFontStyle = PdfSharp.Drawing.XFontStyleEx;
