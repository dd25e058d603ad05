/*
 * Drives the main window through xUnit tests, reaching its controls, serial port and data buffer
 * through private fields read by name with reflection. Each test instance deletes the program's
 * registry key first, so it starts with no saved language. Toolstrip items are clicked through the
 * form's own handlers. One test opens a second window to check that the language choice was saved.
 * Dispose closes the window after each test.
 */
using System;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using UV518;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GK_D518.Tests
{
	// Each test opens the main window the way Program.Main does, with no language saved yet, and
	// works it through its controls.
	public class MainFormTests : IDisposable
	{
		private const string ProgramKey = @"Software\GK_D518";
		private readonly MainForm form;

		public MainFormTests()
		{
			// Passing false avoids an exception when the key does not exist yet, as on a first
			// run.
			Registry.CurrentUser.DeleteSubKeyTree(ProgramKey, false);
			form = Open();
		}

		public void Dispose()
		{
			form.Dispose();
		}

		private static MainForm Open()
		{
			MainForm opened = new MainForm();
			opened.Show();
			// Pumps queued window messages so the shown window has finished its first processing
			// before any assertion reads its controls.
			Application.DoEvents();
			return opened;
		}

		private static T Get<T>(MainForm target, string name)
		{
			// A renamed field makes GetField return null and this line throw, and a changed field
			// type makes the cast throw.
			return (T)typeof(MainForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
		}

		private T Get<T>(string name)
		{
			return Get<T>(form, name);
		}

		private void Click(string name)
		{
			Get<ToolStripItem>(name).PerformClick();
		}

		// The program's own key holds the language and nothing else.
		private static object SavedLanguage()
		{
			using (RegistryKey key = Registry.CurrentUser.OpenSubKey(ProgramKey))
			{
				// Single() throws if the key holds no value or more than one, so this read also
				// checks that exactly one value was written.
				return key.GetValue(key.GetValueNames().Single());
			}
		}

		[Fact]
		public void StartOpensTheMainWindowInChineseWithEveryTabAndChannelRow()
		{
			Assert.True(form.Visible);
			Assert.EndsWith(" 對講機寫頻", form.Text);
			Assert.Equal(new[] { "信道設置", "基本設置1", "基本設置2", "DTMF設置" },
				Get<TabControl>("tabControl1").TabPages.Cast<TabPage>().Select(p => p.Text));
			ListView list = Get<ListView>("listChannel");
			Assert.Equal(1001, list.Items.Count);
			Assert.Equal(12, list.Items[1000].SubItems.Count);
			// The last row's first cell reads 1000, so the row numbering matches the item index
			// here.
			Assert.Equal("1000", list.Items[1000].SubItems[0].Text);
			Assert.Equal("無", list.Items[1000].SubItems[5].Text);
			Assert.Equal("無", Get<ComboBox>("cboxRxSub").Text);
			Assert.Equal(51, Get<ComboBox>("cboxTxSub").Items.Count);
			Assert.True(Get<Panel>("P_CH_CN").Visible);
			Assert.False(Get<Panel>("P_CH_EN").Visible);
		}

		[Fact]
		public void LanguageMenuSwitchesEveryTextKeepsSelectionsAndIsRememberedAtNextStart()
		{
			ComboBox rogger = Get<ComboBox>("cboxRogger");
			ComboBox hopping = Get<ComboBox>("cboxHopping");
			ListView list = Get<ListView>("listChannel");
			rogger.SelectedIndex = 2;
			hopping.SelectedIndex = 3;
			list.Items[7].SubItems[7].Text = "亞音";

			Click("mbtnEN");

			Assert.EndsWith(" Program Software", form.Text);
			Assert.Equal("File(F)", Get<ToolStripMenuItem>("mbtnFile").Text);
			Assert.Equal("DTMF Settings", Get<TabPage>("tabPage4").Text);
			Assert.Equal(2, rogger.SelectedIndex);
			Assert.Equal("Roger 2", rogger.Text);
			Assert.Equal(3, hopping.SelectedIndex);
			Assert.Equal("Encrypt 3", hopping.Text);
			Assert.Equal("None", Get<ComboBox>("cboxRxSub").Text);
			Assert.True(Get<Panel>("P_CH_EN").Visible);
			Assert.False(Get<Panel>("P_CH_CN").Visible);
			// Row 7's tone cell now reads "Tone", so the language switch rewrites text already in
			// the rows, not only headers and lists.
			Assert.Equal(new[] { "7", "", "", "None", "", "None", "High", "Tone", "Wide", "Add", "OFF", "Standard" },
				list.Items[7].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(c => c.Text));
			Assert.Equal("1", SavedLanguage());
			using (MainForm next = Open())
			{
				Assert.EndsWith(" Program Software", next.Text);
				Assert.Equal("None", Get<ListView>(next, "listChannel").Items[1000].SubItems[3].Text);
			}

			Click("mbtnCN");

			Assert.EndsWith(" 對講機寫頻", form.Text);
			Assert.Equal(2, rogger.SelectedIndex);
			Assert.Equal("結束音2", rogger.Text);
			Assert.Equal("加密3", hopping.Text);
			Assert.True(Get<Panel>("P_CH_CN").Visible);
			Assert.Equal("亞音", list.Items[7].SubItems[7].Text);
			Assert.Equal("無", list.Items[1000].SubItems[3].Text);
			Assert.Equal("0", SavedLanguage());
		}

		[Fact]
		public void DtmfBoxesKeepOnlyKeypadSymbolsAndWriteTheirRecords()
		{
			TextBox dtmf1 = Get<TextBox>("txtDTMF1");
			TextBox wakeup = Get<TextBox>("txtWakeup");
			byte[] bufAll = Get<byte[]>("bufAll");

			dtmf1.Text = "1a2#b";
			wakeup.Text = "*Dd9xD";

			Assert.Equal("12#", dtmf1.Text);
			// Each record is 16 bytes: the kept symbols in ASCII, 0xFF padding up to 15 bytes,
			// then the symbol count. For example, "12#" gives 31 32 23, twelve 0xFF bytes and then
			// 3.
			Assert.Equal(new byte[] { 0x31, 0x32, 0x23 }.Concat(Enumerable.Repeat((byte)0xFF, 12)).Concat(new byte[] { 3 }),
				bufAll.Skip(36144).Take(16));
			// Lowercase d is dropped while uppercase D is kept.
			Assert.Equal("*D9D", wakeup.Text);
			Assert.Equal(new byte[] { 0x2A, 0x44, 0x39, 0x44 }.Concat(Enumerable.Repeat((byte)0xFF, 11)).Concat(new byte[] { 4 }),
				bufAll.Skip(36432).Take(16));

			dtmf1.Text = "";

			// Empty text leaves all fifteen symbol bytes at 0xFF and a count of 0.
			Assert.Equal(Enumerable.Repeat((byte)0xFF, 15).Concat(new byte[] { 0 }), bufAll.Skip(36144).Take(16));
		}

		[Fact]
		public void CommandBoxShowsThenRunsEachCommandAndHidesAgain()
		{
			ToolStripTextBox box = Get<ToolStripTextBox>("txt_test");
			Label fcc = Get<Label>("labFCC");
			ComboBox testMode = Get<ComboBox>("cboxTestMode");
			GroupBox txAllow = Get<GroupBox>("GrpTXAllow");
			// The first click reveals the box and the second runs the typed word. After a run, the
			// box is hidden and cleared again.
			Action<string> run = word =>
			{
				Click("tbtnCommand");
				Assert.True(box.Visible);
				Assert.True(box.Width > 0);
				box.Text = word;
				Click("tbtnCommand");
				Assert.False(box.Visible);
				Assert.Equal("", box.Text);
			};
			// A control on a tab that is not shown reports Visible as false, so tabPage3 is
			// selected before any visibility check.
			Get<TabControl>("tabControl1").SelectedTab = Get<TabPage>("tabPage3");
			Assert.False(box.Visible);
			Assert.False(fcc.Visible);
			Assert.False(testMode.Visible);

			run("RZON");
			Assert.True(fcc.Visible);
			Assert.True(testMode.Visible);
			// The lowercase word leaves the TX group hidden, so this command is case-sensitive.
			run("bandon");
			Assert.True(fcc.Visible);
			Assert.False(txAllow.Visible);
			run("BANDON");
			Assert.True(txAllow.Visible);
			// RZOFF hides only what RZON showed and leaves the BANDON group alone, so the two
			// command pairs act on separate controls.
			run("RZOFF");
			Assert.False(fcc.Visible);
			Assert.False(testMode.Visible);
			Assert.True(txAllow.Visible);
			run("BANDOFF");
			Assert.False(txAllow.Visible);
		}

		[Fact]
		public void ModeButtonFlipsTheLinkSpeedAndLabelsItInTheCurrentLanguage()
		{
			SerialPort comm = Get<SerialPort>("Comm");
			ToolStripButton mode = Get<ToolStripButton>("tbtnMode");
			// The port starts at 115200, and each click switches between 115200 and 19200.
			Assert.Equal(115200, comm.BaudRate);
			Assert.Equal("正常模式", mode.Text);

			Click("tbtnMode");
			Assert.Equal(19200, comm.BaudRate);
			Assert.Equal("低速模式", mode.Text);
			Click("mbtnEN");
			// The button label follows the current language as well as the speed.
			Click("tbtnMode");
			Assert.Equal(115200, comm.BaudRate);
			Assert.Equal("Normal Mode", mode.Text);
			Click("tbtnMode");
			Assert.Equal(19200, comm.BaudRate);
			Assert.Equal("Slow Mode", mode.Text);
		}
	}
}
