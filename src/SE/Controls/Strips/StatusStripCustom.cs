using System.Windows.Forms;

namespace SE.Controls.Strips
{
    /// <summary>
    /// A customized status strip.
    /// </summary>
    public class StatusStripCustom : StatusStrip
    {
        #region Public constructors
        #region StatusStripCustom
        /// <summary>
        /// Initializes a new instance of the <see cref="StatusStripCustom"/> class.
        /// </summary>
        public StatusStripCustom() : base()
        {
        }
        #endregion        
        #endregion        
    }
}
