/*
 * Saves the settings dialog by running fourteen section setters in a fixed order and stopping at
 * the first that returns false. Only when every section succeeds does it confirm and close the
 * form with OK.
 */
using System;
using System.Windows.Forms;
namespace iShop4POS
{
	public partial class FrmSetupEx : FrmBase
	{
		private void btnSave_Click(object sender, EventArgs e)
		{
			// A false return from any setter exits here with DialogResult unset, so the dialog
			// stays open and later sections are not applied.
			if (!this.SetGeneralSettings())
			{
				return;
			}
			if (!this.SetPrintHeaderSettings())
			{
				return;
			}
			if (!this.SetPrintDetailSettings())
			{
				return;
			}
			if (!this.SetPrintFooterSettings())
			{
				return;
			}
			if (!this.SetPrintOtherSettings())
			{
				return;
			}
			if (!this.SetPosPrinterSettings())
			{
				return;
			}
			if (!this.SetBalanceSettings())
			{
				return;
			}
			if (!this.SetCardRWSettings())
			{
				return;
			}
			if (!this.SetCalculatePriceSettings())
			{
				return;
			}
			if (!this.SetDoubleScreenSettings())
			{
				return;
			}
			if (!this.SetCustomKeySettings())
			{
				return;
			}
			if (!this.SetPluKeysSettings())
			{
				return;
			}
			if (!this.SetSecuritySettings())
			{
				return;
			}
			if (!this.SetPricingScaleSettings())
			{
				return;
			}
			MessageBox.Show("系统设置已经修改，重新登录将生效！", RetailGlobal.AppTitle);
			// On a modal form, setting DialogResult closes it and reports OK to the caller.
			base.DialogResult = DialogResult.OK;
		}
		protected override void Dispose(bool disposing)
		{
			// components is null when the form has no designer-created components.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
