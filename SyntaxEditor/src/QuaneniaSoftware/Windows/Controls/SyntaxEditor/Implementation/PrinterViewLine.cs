using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.TextFormatting;


namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation {
    internal class PrinterViewLine : TextViewLine, IPrinterViewLine {

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="PrinterViewLine"/> class.
        /// </summary>
        /// <param name="viewCore">The <see cref="IPrinterView"/> to which the line belongs.</param>
        /// <param name="layout">The <see cref="TextViewLineLayout"/> for composing the line.</param>
        public PrinterViewLine(IPrinterView viewCore, TextViewLineLayout layout) : base(viewCore, layout) { }

        #endregion
        
        #region View

        /// <summary>
        /// Gets the <see cref="IPrinterView"/> to which the line belongs.
        /// </summary>
        /// <value>The <see cref="IPrinterView"/> to which the line belongs.</value>
        public IPrinterView View => ViewCore as IPrinterView;

        #endregion
        
        #region Visibility
        
        /// <summary>
        /// Gets the <see cref="TextViewLineVisibility"/> value indicating how visible the line is.
        /// </summary>
        /// <value>A <see cref="TextViewLineVisibility"/> value indicating how visible the line is.</value>
        public override TextViewLineVisibility Visibility => TextViewLineVisibility.FullyVisible;
        
        #endregion
        
    }
}
