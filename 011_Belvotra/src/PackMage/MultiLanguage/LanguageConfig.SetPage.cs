/*
 * Refreshes the paged language configuration view: clamps the page number, updates paging
 * controls, rebuilds rows from the source chosen by Mode, then loads origin, target and system
 * languages.
 */
namespace Belvotra.PackMage.MultiLanguage
{
    using System.Windows.Forms;
    using System.Drawing;
    using Belvotra.PackMage.ControlLib;
    using Belvotra.PackMage.ExtendMethod;

    using Belvotra.PackMage.Common;

    public partial class LanguageConfig : Form
    {
        /// <summary>
        /// Restores both save buttons to their default captions and black text.
        /// </summary>
        private void SetBack()
        {
            this.btnSave.ForeColor = Color.Black;
            this.btnSave.Text = "Save";
            this.btnSaveSystem.ForeColor = Color.Black;
            this.btnSaveSystem.Text = "SaveSystem";
        }

        private void SetPage()
        {
            this.btnSave.Visible = false;
            this.btnLeft.Visible = false;
            this.btnRight.Visible = false;
            this.btnSaveSystem.Visible = false;
            this.txtQuery.Text = query;
            // Clamps into 1.._allNum; when _allNum is 0 the second check leaves _pageNum at 0, so
            // Previous stays enabled and Next disabled.
            if (this._pageNum < 1) { this._pageNum = 1; }
            if (this._pageNum > this._allNum) { this._pageNum = _allNum; }
            this.btnPre.Enabled = this._pageNum != 1;
            this.btnNext.Enabled = this._pageNum != this._allNum;
            this.txtCurrent.Text = this._pageNum.ToString();
            // Other Mode values generate no rows.
            if (this.Mode == Mode.AllForm)
            {
                this.GenerateFromDB();
            }
            else if (this.Mode == Mode.Worlds)
            {
                this.GenerateFromWorlds();
            }
            this.btnGoPage.Visible = false;
            // A non-string Tag passes null.
            this.LoadLanguage(this._lstOrigion, this.btnOrigion.Tag as string, false);
            this.LoadTargetAndSystemLanguage();
        }
    }
}
