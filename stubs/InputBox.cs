// Replaces the handheld's input box (ControlsExDevice.InputBox): a small modal dialog.
using System.Drawing;
using System.Windows.Forms;

namespace ControlsExDevice {
	public class InputBox {
		/// <summary>Returns the text typed, or "" when cancelled; x and y of -1 centre the box.</summary>
		public string Show(string prompt, string title, string defaultText, int x, int y) {
			using (Form form=new Form { Text=title, ClientSize=new Size(230, 110), FormBorderStyle=FormBorderStyle.FixedDialog, MinimizeBox=false, MaximizeBox=false, StartPosition=FormStartPosition.CenterScreen })
			using (TextBox box=new TextBox { Text=defaultText, Bounds=new Rectangle(5, 45, 220, 22) })
			using (Button ok=new Button { Text="OK", DialogResult=DialogResult.OK, Bounds=new Rectangle(70, 80, 75, 24) })
			using (Button cancel=new Button { Text="Cancel", DialogResult=DialogResult.Cancel, Bounds=new Rectangle(150, 80, 75, 24) }) {
				if (x>=0 && y>=0) {
					form.StartPosition=FormStartPosition.Manual;
					form.Location=new Point(x, y);
				}
				form.Controls.AddRange(new Control[] { new Label { Text=prompt, Bounds=new Rectangle(5, 5, 220, 36) }, box, ok, cancel });
				form.AcceptButton=ok;
				form.CancelButton=cancel;
				return form.ShowDialog()==DialogResult.OK ? box.Text : "";
			}
		}
	}
}
