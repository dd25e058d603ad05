/*
 * Builds the main window of a radio programming tool, switches the whole interface between Chinese
 * and English, and turns typed DTMF codes into bytes of the memory image. The constructor fills
 * the two sub-tone lists and a 1001-row channel table with Chinese defaults, gives every filled
 * combo box a first selection, then calls one of the two language handlers according to the value
 * stored under the current user's registry key. Each language handler writes its choice back to
 * the registry and rewrites menu, toolbar, label and tab texts. It also swaps which language
 * panels are visible, re-labels each option list while keeping its selection, and translates the
 * fixed words in the channel table cell by cell. The three DTMF text handlers strip characters
 * other than 0-9, A-D, * and #, then copy what remains into consecutive 16-byte records of bufAll.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.IO.Ports;
using Microsoft.Win32;

namespace UV518
{	
	public partial class MainForm : Form 
	{
		// The radio's memory image; the wake-up code's record is the last and ends at 36447.
		private byte[] bufAll = new byte[36448];
		// 0 Chinese, 1 English.
		private int Language = 0;
		// true while Comm runs at 115200 (normal), false at 19200 (slow).
		private bool flg_PortMode = true;

		// One block per language, Chinese first.
		private string[] None = { "無", "None" };
		/// <summary>
		/// Entries are picked by position plus Language times the block size: with Language 1,
		/// PowerItem[0 + 1*2] is "High" and PowerItem[1 + 1*2] is "Low".
		/// </summary>
		private string[] PowerItem = { "高", "低", "High", "Low" };
		/// <summary>
		/// Three entries per block, so Language 1 reads BusyLock[3] to BusyLock[5]; both blocks
		/// must keep the same order because the channel table maps words by position.
		/// </summary>
		private string[] BusyLock = { "關閉", "載波", "亞音", "OFF", "Carrier", "Tone" };
		private string[] BandItem = { "寬帶", "窄帶", "Wide", "Narrow" };
		private string[] ScanAdd = { "添加", "刪除", "Add", "Del" };
		/// <summary>
		/// Four entries per block; with Language 1, Encrypt[3 + 1*4] is "Encrypt 3".
		/// </summary>
		private string[] Encrypt = { "關閉", "加密1", "加密2", "加密3", "OFF", "Encrypt 1", "Encrypt 2", "Encrypt 3" };
		private string[] DcsStandard = { "標準", "反相", "自定義", "Standard", "Inverted", "Custom" };
		/// <summary>
		/// In the RX and TX sub-tone lists these follow the None entry, so list index k from 1 to
		/// 50 shows CtcssTones[k - 1].
		/// </summary>
		private string[] CtcssTones = { "67.0", "69.3", "71.9", "74.4", "77.0", "79.7", "82.5", "85.4", "88.5", "91.5",
			"94.8", "97.4", "100.0", "103.5", "107.2", "110.9", "114.8", "118.8", "123.0", "127.3",
			"131.8", "136.5", "141.3", "146.2", "151.4", "156.7", "159.8", "162.2", "165.5", "167.9",
			"171.3", "173.8", "177.3", "179.9", "183.5", "186.2", "189.9", "192.8", "196.6", "199.5",
			"203.5", "206.5", "210.7", "218.1", "225.7", "229.1", "233.6", "241.8", "250.3", "254.1" };

		/// <summary>
		/// Key under HKEY_CURRENT_USER that holds the chosen language.
		/// </summary>
		private const string RegistryPath = @"Software\GK_D518";
		/// <summary>
		/// Stored as the string "0" or "1", the same digits that Language.ToString() gives.
		/// </summary>
		private const string LanguageValueName = "SELSAVIO-D518 Language";

		/// <summary>
		/// Order matters: lists and table are filled first, then filled combo boxes get index 0,
		/// and only then does a language handler run, since those handlers read and restore the
		/// current selections. Any stored value other than "1", including a missing key or value,
		/// falls back to Chinese, and the handler that runs writes its choice back.
		/// </summary>
		public MainForm()
		{
			InitializeComponent();

			// Entry 0 is the Chinese None word; the language handlers replace only this entry,
			// leaving the 50 tones at 1 to 50.
			cboxRxSub.Items.Add(None[0]);
			cboxRxSub.Items.AddRange(CtcssTones);
			cboxTxSub.Items.Add(None[0]);
			cboxTxSub.Items.AddRange(CtcssTones);

			// Cells: 0 number, 1 name, 2 RX frequency, 3 RX tone, 4 TX frequency, 5 TX tone, 6 power,
			// 7 busy lock, 8 band, 9 scan, 10 encrypt, 11 DCS standard.
			ListViewItem[] rows = new ListViewItem[1001];
			// Rows 0 to 1000 start with blank name and frequency cells and the first Chinese word
			// of each option array; the language handlers later translate these cells by exact
			// text match.
			for (int i = 0; i < 1001; i++)
			{
				rows[i] = new ListViewItem(new string[] { i.ToString(), "", "", None[0], "", None[0],
					PowerItem[0], BusyLock[0], BandItem[0], ScanAdd[0], Encrypt[0], DcsStandard[0] });
			}
			listChannel.Items.AddRange(rows);

			// Gives each combo box that already holds items a selection; the handlers read
			// cboxRxSub.Items[index] and cboxTxSub.Items[index], which need an index of 0 or more.
			SelectFirstEntries(this);

			// The language handlers set the texts of both languages, so the saved one is applied
			// through them.
			if (ReadSettingFromRegistry(LanguageValueName) == "1")
				mbtnEN_Click(this, EventArgs.Empty);
			else
				mbtnCN_Click(this, EventArgs.Empty);
		}

		/// <summary>
		/// Walks the control tree depth first, so combo boxes inside panels, group boxes and tab
		/// pages are reached too; a combo with no items keeps SelectedIndex -1 because 0 would be
		/// out of range.
		/// </summary>
		private void SelectFirstEntries(Control parent)
		{
			foreach (Control control in parent.Controls)
			{
				ComboBox box = control as ComboBox;
				if (box != null && box.Items.Count > 0) box.SelectedIndex = 0;
				SelectFirstEntries(control);
			}
		}

		/// <summary>
		/// CreateSubKey opens the key or creates it when it is missing, so the first save works on
		/// a fresh profile; the using block closes the key afterwards.
		/// </summary>
		private void SaveSettingToRegistry(string name, string value)
		{
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RegistryPath))
			{
				key.SetValue(name, value);
			}
		}

		/// <summary>
		/// Returns null when the key or the value is missing, or when the value is not a string;
		/// the constructor treats any result but "1" as Chinese.
		/// </summary>
		private string ReadSettingFromRegistry(string name)
		{
			using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RegistryPath))
			{
				return key == null ? null : key.GetValue(name) as string;
			}
		}

		/// <summary>
		/// Switches the interface to Chinese and records the choice; it also runs at startup, when
		/// the table already holds Chinese words, which the English-to-Chinese matching below
		/// leaves as they are.
		/// </summary>
		private void mbtnCN_Click(object sender, EventArgs e)
		{
			Language = 0;
			SaveSettingToRegistry(LanguageValueName, Language.ToString());
			this.Text = "SELSAVIO-D518 對講機寫頻";
			
			mbtnFile.Text = "文件(F)";
			mbtnNew.Text = "新建";
			mbtnOpen.Text = "打開";
			mbtnSave.Text = "保存";
			mbtnExit.Text = "退出";
			mbtnProgram.Text = "編程(P)";
			mbtnRead.Text = "讀取";
			mbtnWrite.Text = "寫入";
			mbtnPort.Text = "端口選擇";
			// While Chinese is shown the language menu keeps an English caption; the English
			// handler gives it a Chinese one.
			mbtnLanguage.Text = "Language(L)";
			mbtnHelp.Text = "幫助";
			mbtnAbout.Text = "關於";

			tbtnNew.Text = "新建";
			tbtnOpen.Text = "打開";
			tbtnSave.Text = "保存";
			tbtnRead.Text = "讀取";
			tbtnWrite.Text = "寫入";
			tbtnPort.Text = "端口選擇";
			tbtnAbout.Text = "關於";

			labFCC.Text = "認證模式：";
			labPort.Text = "端口：";

			GrpPassword.Text = "本機ID及密碼";
			GrpStartSet.Text = "開機設置";
			GrpPicture.Text = "開機圖片編輯";
			GrpTXAllow.Text = "解除發射限制";
			GrpBasic.Text = "基本設置";

			tabPage1.Text = "信道設置";
			tabPage2.Text = "基本設置1";
			tabPage3.Text = "基本設置2";
			tabPage4.Text = "DTMF設置";
			
			BtnOpenPIC.Text = "導入";
			BtnWritePIC.Text = "寫入";
			
			// The CN and EN panel sets are shown and hidden as groups; the English handler sets
			// the opposite values.
			P_PW_CN.Visible = true;
			P_START_CN.Visible = true;
			P_BASIC_CN.Visible = true;
			P_CH_CN.Visible = true;
			
			P_PW_EN.Visible = false;
			P_START_EN.Visible = false;
			P_BASIC_EN.Visible = false;
			P_CH_EN.Visible = false;

			P_DTMF_CN.Visible = true;
			P_DTMF_EN.Visible = false;
			
			
			// Each fixed list is re-labelled in place: the selection is saved, the entries at
			// known positions get new text, and the saved index is put back so the chosen setting
			// survives the swap. Each position written must exist in its list, or the Items
			// indexer throws.
			int temp = 0;
			temp = cboxTestMode.SelectedIndex;
			cboxTestMode.Items[0] = "關閉";
			cboxTestMode.Items[1] = "開啓";
			cboxTestMode.SelectedIndex = temp;

			temp = cboxWorkMode.SelectedIndex;
			cboxWorkMode.Items[0] = "頻率模式";
			cboxWorkMode.Items[1] = "信道模式";
			cboxWorkMode.SelectedIndex = temp;

			temp = cboxVoice.SelectedIndex;
			cboxVoice.Items[0] = "關閉";
			cboxVoice.Items[1] = "開啓";
			cboxVoice.SelectedIndex = temp;

			temp = cboxBeep.SelectedIndex;
			cboxBeep.Items[0] = "關閉";
			cboxBeep.Items[1] = "開啓";
			cboxBeep.SelectedIndex = temp;
			
			temp = cboxRogger.SelectedIndex;
			cboxRogger.Items[0] = "關閉";
			cboxRogger.Items[1] = "結束音1";
			cboxRogger.Items[2] = "結束音2";
			cboxRogger.Items[3] = "發射ID";		
			cboxRogger.SelectedIndex = temp;
			
			temp = cboxCHName.SelectedIndex;
			cboxCHName.Items[0] = "信道號";
			cboxCHName.Items[1] = "信道名";
			cboxCHName.SelectedIndex = temp;
			
			temp = cboxTXPRI.SelectedIndex;
			cboxTXPRI.Items[0] = "編輯";
			cboxTXPRI.Items[1] = "繁忙";
			cboxTXPRI.SelectedIndex = temp;

			// Only entry 0 of cboxLight, cboxKeyLock and cboxTOT is a word; their other entries
			// stay as they are in both languages.
			temp = cboxLight.SelectedIndex;
			cboxLight.Items[0] = "關閉";
			cboxLight.SelectedIndex = temp;

			temp = cboxKeyLock.SelectedIndex;
			cboxKeyLock.Items[0] = "關閉";	
			cboxKeyLock.SelectedIndex = temp;

			temp = cboxTOT.SelectedIndex;
			cboxTOT.Items[0] = "關閉";			
			cboxTOT.SelectedIndex = temp;

			temp = cboxVOX.SelectedIndex;
			cboxVOX.Items[0] = "關閉";
			cboxVOX.Items[1] = "開啓";		
			cboxVOX.SelectedIndex = temp;

			temp = cboxNOAA.SelectedIndex;
			cboxNOAA.Items[0] = "關閉";
			cboxNOAA.Items[1] = "開啓";
			cboxNOAA.SelectedIndex = temp;

			temp = cboxRadioStanby.SelectedIndex;
			cboxRadioStanby.Items[0] = "關閉";
			cboxRadioStanby.Items[1] = "開啓";
			cboxRadioStanby.SelectedIndex = temp;

			temp = cboxTail.SelectedIndex;
			cboxTail.Items[0] = "關閉";
			cboxTail.Items[1] = "開啓";			
			cboxTail.SelectedIndex = temp;

			temp = cboxSave.SelectedIndex;
			cboxSave.Items[0] = "關閉";			
			cboxSave.Items[1] = "開啓";			
			cboxSave.SelectedIndex = temp;

			temp = cboxScanDIR.SelectedIndex;
			cboxScanDIR.Items[0] = "向上";
			cboxScanDIR.Items[1] = "向下";
			cboxScanDIR.SelectedIndex = temp;

			temp = cboxDualDisplay.SelectedIndex;
			cboxDualDisplay.Items[0] = "關閉";
			cboxDualDisplay.Items[1] = "開啓";
			cboxDualDisplay.SelectedIndex = temp;

			temp = cboxTR.SelectedIndex;
			cboxTR.Items[0] = "關閉";
			cboxTR.Items[1] = "脫網";
			cboxTR.Items[2] = "倒頻";
			cboxTR.SelectedIndex = temp;

			temp = cboxDualStandby.SelectedIndex;
			cboxDualStandby.Items[0] = "關閉";
			cboxDualStandby.Items[1] = "開啓";
			cboxDualStandby.SelectedIndex = temp;
		

			// The four cboxFS lists get the same ten actions in the same order, so index n names
			// the same action in each of them and in both languages.
			temp = cboxFS1S.SelectedIndex;
			cboxFS1S.Items[0] = "無定義";
			cboxFS1S.Items[1] = "監聽";
			cboxFS1S.Items[2] = "一鍵測頻";
			cboxFS1S.Items[3] = "脫網倒頻";
			cboxFS1S.Items[4] = "快捷信道";
			cboxFS1S.Items[5] = "本地報警";
			cboxFS1S.Items[6] = "遠程報警";
			cboxFS1S.Items[7] = "天氣預報";
			cboxFS1S.Items[8] = "發送單音";
			cboxFS1S.Items[9] = "發射結束音";
			cboxFS1S.SelectedIndex = temp;

			temp = cboxFS1L.SelectedIndex;
			cboxFS1L.Items[0] = "無定義";
			cboxFS1L.Items[1] = "監聽";
			cboxFS1L.Items[2] = "一鍵測頻";
			cboxFS1L.Items[3] = "脫網倒頻";
			cboxFS1L.Items[4] = "快捷信道";
			cboxFS1L.Items[5] = "本地報警";
			cboxFS1L.Items[6] = "遠程報警";
			cboxFS1L.Items[7] = "天氣預報";
			cboxFS1L.Items[8] = "發送單音";
			cboxFS1L.Items[9] = "發射結束音";
			cboxFS1L.SelectedIndex = temp;

			temp = cboxFS2S.SelectedIndex;
			cboxFS2S.Items[0] = "無定義";
			cboxFS2S.Items[1] = "監聽";
			cboxFS2S.Items[2] = "一鍵測頻";
			cboxFS2S.Items[3] = "脫網倒頻";
			cboxFS2S.Items[4] = "快捷信道";
			cboxFS2S.Items[5] = "本地報警";
			cboxFS2S.Items[6] = "遠程報警";
			cboxFS2S.Items[7] = "天氣預報";
			cboxFS2S.Items[8] = "發送單音";
			cboxFS2S.Items[9] = "發射結束音";
			cboxFS2S.SelectedIndex = temp;

			temp = cboxFS2L.SelectedIndex;
			cboxFS2L.Items[0] = "無定義";
			cboxFS2L.Items[1] = "監聽";
			cboxFS2L.Items[2] = "一鍵測頻";
			cboxFS2L.Items[3] = "脫網倒頻";
			cboxFS2L.Items[4] = "快捷信道";
			cboxFS2L.Items[5] = "本地報警";
			cboxFS2L.Items[6] = "遠程報警";
			cboxFS2L.Items[7] = "天氣預報";
			cboxFS2L.Items[8] = "發送單音";
			cboxFS2L.Items[9] = "發射結束音";
			cboxFS2L.SelectedIndex = temp;
			
			temp = cboxSendMode.SelectedIndex;
			cboxSendMode.Items[0] = "關閉";
			cboxSendMode.Items[1] = "發射開始";
			cboxSendMode.Items[2] = "發射結束";		
			cboxSendMode.Items[3] = "開始及結束";		
			cboxSendMode.SelectedIndex = temp;

			temp = cboxDTMFDis.SelectedIndex;
			cboxDTMFDis.Items[0] = "關閉";
			cboxDTMFDis.Items[1] = "開啓";
			cboxDTMFDis.SelectedIndex = temp;
			
			// Only entry 0 of the sub-tone lists changes; Text is then copied from the restored
			// entry, a read that needs index 0 or more.
			int index = cboxRxSub.SelectedIndex;
            cboxRxSub.Items[0] = None[Language];
            cboxRxSub.SelectedIndex = index;
            cboxRxSub.Text = cboxRxSub.Items[index].ToString();
			
			index = cboxTxSub.SelectedIndex;
            cboxTxSub.Items[0] = None[Language];
            cboxTxSub.SelectedIndex = index;
            cboxTxSub.Text = cboxTxSub.Items[index].ToString();

			// The channel-editing lists are rebuilt from the arrays: Clear drops the selection, so
			// the saved index is restored after the new entries are added. With Language 0
			// cboxPower gets PowerItem[0] and PowerItem[1].
			index = cboxPower.SelectedIndex;
            cboxPower.Items.Clear();
            cboxPower.Items.Add(PowerItem[Language * 2]);
            cboxPower.Items.Add(PowerItem[1 + Language * 2]);
            cboxPower.SelectedIndex = index;

			index = cboxTxLimit.SelectedIndex;
            cboxTxLimit.Items.Clear();
            // Blocks of three: with Language 0 the entries come from BusyLock[0] to BusyLock[2].
            cboxTxLimit.Items.Add(BusyLock[Language * 3]);
            cboxTxLimit.Items.Add(BusyLock[1 + Language * 3]);
			cboxTxLimit.Items.Add(BusyLock[2 + Language * 3]);
            cboxTxLimit.SelectedIndex = index;

			index = cboxBand.SelectedIndex;
            cboxBand.Items.Clear();
            cboxBand.Items.Add(BandItem[Language * 2]);
            cboxBand.Items.Add(BandItem[1 + Language * 2]);
            cboxBand.SelectedIndex = index;

			index = cboxScan.SelectedIndex;
            cboxScan.Items.Clear();
            cboxScan.Items.Add(ScanAdd[Language * 2]);
            cboxScan.Items.Add(ScanAdd[1 + Language * 2]);
            cboxScan.SelectedIndex = index;

			index = cboxHopping.SelectedIndex;
            cboxHopping.Items.Clear();
            // Blocks of four: with Language 0 the entries come from Encrypt[0] to Encrypt[3].
            cboxHopping.Items.Add(Encrypt[Language * 4]);
            cboxHopping.Items.Add(Encrypt[1 + Language * 4]);
			cboxHopping.Items.Add(Encrypt[2 + Language * 4]);
			cboxHopping.Items.Add(Encrypt[3 + Language * 4]);
            cboxHopping.SelectedIndex = index;

			index = cboxDcsInput.SelectedIndex;
            cboxDcsInput.Items.Clear();
            cboxDcsInput.Items.Add(DcsStandard[Language * 3]);
            cboxDcsInput.Items.Add(DcsStandard[1 + Language * 3]);
			cboxDcsInput.Items.Add(DcsStandard[2 + Language * 3]);
            cboxDcsInput.SelectedIndex = index;
			
			// Translates the fixed words of all 1001 rows from the English block to the Chinese
			// one by exact text match; names, frequencies and tone numbers in cells 3 and 5 are
			// never touched, and text matching neither language stays as it is.
			for(int i = 0; i < 1001; i++)
			{
				if (listChannel.Items[i].SubItems[3].Text == None[1])
				{
					listChannel.Items[i].SubItems[3].Text = None[0];
				}
				if (listChannel.Items[i].SubItems[5].Text == None[1])
				{
					listChannel.Items[i].SubItems[5].Text = None[0];
				}
				// Checks run one after another, but a cell already turned into Chinese cannot
				// match a later English check, so "High" becomes "高" and stays there.
				if (listChannel.Items[i].SubItems[6].Text == PowerItem[2])
				{
					listChannel.Items[i].SubItems[6].Text = PowerItem[0];
				}
				if (listChannel.Items[i].SubItems[6].Text == PowerItem[3])
				{
					listChannel.Items[i].SubItems[6].Text = PowerItem[1];
				}
				if (listChannel.Items[i].SubItems[7].Text == BusyLock[3])
				{
					listChannel.Items[i].SubItems[7].Text = BusyLock[0];
				}
				if (listChannel.Items[i].SubItems[7].Text == BusyLock[4])
				{
					listChannel.Items[i].SubItems[7].Text = BusyLock[1];
				}
				if (listChannel.Items[i].SubItems[7].Text == BusyLock[5])
				{
					listChannel.Items[i].SubItems[7].Text =  BusyLock[2];
				}
				if (listChannel.Items[i].SubItems[8].Text == BandItem[2])
				{
					listChannel.Items[i].SubItems[8].Text = BandItem[0];
				}
				if (listChannel.Items[i].SubItems[8].Text == BandItem[3])
				{
					listChannel.Items[i].SubItems[8].Text = BandItem[1];
				}
				if (listChannel.Items[i].SubItems[9].Text == ScanAdd[2])
				{
					listChannel.Items[i].SubItems[9].Text = ScanAdd[0];
				}
				if (listChannel.Items[i].SubItems[9].Text == ScanAdd[3])
				{
					listChannel.Items[i].SubItems[9].Text = ScanAdd[1];
				}
				// Cell 10 has four encrypt values and so four checks; cell 11 below has three DCS
				// values.
				if (listChannel.Items[i].SubItems[10].Text == Encrypt[4])
				{
					listChannel.Items[i].SubItems[10].Text = Encrypt[0];
				}
				if (listChannel.Items[i].SubItems[10].Text == Encrypt[5])
				{
					listChannel.Items[i].SubItems[10].Text = Encrypt[1];
				}
				if (listChannel.Items[i].SubItems[10].Text == Encrypt[6])
				{
					listChannel.Items[i].SubItems[10].Text = Encrypt[2];
				}
				if (listChannel.Items[i].SubItems[10].Text == Encrypt[7])
				{
					listChannel.Items[i].SubItems[10].Text = Encrypt[3];
				}
				if (listChannel.Items[i].SubItems[11].Text == DcsStandard[3])
				{
					listChannel.Items[i].SubItems[11].Text = DcsStandard[0];
				}
				if (listChannel.Items[i].SubItems[11].Text == DcsStandard[4])
				{
					listChannel.Items[i].SubItems[11].Text = DcsStandard[1];
				}
				if (listChannel.Items[i].SubItems[11].Text == DcsStandard[5])
				{
					listChannel.Items[i].SubItems[11].Text = DcsStandard[2];
				}
			}		
		}

		/// <summary>
		/// Mirror of mbtnCN_Click with Language 1: the same controls get English text, the EN
		/// panels are shown, and the channel table is mapped from the Chinese block to the English
		/// one.
		/// </summary>
		private void mbtnEN_Click(object sender, EventArgs e)
		{
			Language = 1;
			SaveSettingToRegistry(LanguageValueName, Language.ToString());
			this.Text = "SELSAVIO-D518 Program Software";
			
			mbtnFile.Text = "File(F)";
			mbtnNew.Text = "New";
			mbtnOpen.Text = "Open";
			mbtnSave.Text = "Save";
			mbtnExit.Text = "Exit";
			mbtnProgram.Text = "Program(P)";
			mbtnRead.Text = "Read";
			mbtnWrite.Text = "Write";
			mbtnPort.Text = "Comm Port";
			// Here the language menu caption is Chinese, the reverse of the Chinese handler.
			mbtnLanguage.Text = "語言(L)";
			mbtnHelp.Text = "Help";
			mbtnAbout.Text = "About";

			tbtnNew.Text = "New";
			tbtnOpen.Text = "Open";
			tbtnSave.Text = "Save";
			tbtnRead.Text = "Read";
			tbtnWrite.Text = "Write";
			tbtnPort.Text = "Comm Port";
			tbtnAbout.Text = "About";

			labFCC.Text = "Inspection mode :";
			labPort.Text = "Comm Port :";

			GrpPassword.Text = "ID and Password";
			GrpStartSet.Text = "Startup Settings";
			GrpPicture.Text = "Edit Logo";
			GrpTXAllow.Text = "TX Allow";
			GrpBasic.Text = "Basic Settings";

			tabPage1.Text = "CH Settings";
			tabPage2.Text = "Basic Settings 1";
			tabPage3.Text = "Basic Settings 2";
			tabPage4.Text = "DTMF Settings";
			
			BtnOpenPIC.Text = "Import";
			BtnWritePIC.Text = "Write";
			
			// The opposite of the Chinese handler's panel visibility.
			P_PW_CN.Visible = false;
			P_START_CN.Visible = false;
			P_BASIC_CN.Visible = false;
			P_CH_CN.Visible = false;
			
			P_PW_EN.Visible = true;
			P_START_EN.Visible = true;
			P_BASIC_EN.Visible = true;
			P_CH_EN.Visible = true;

			P_DTMF_CN.Visible = false;
			P_DTMF_EN.Visible = true;

			
			// Same save, rename and restore pattern as the Chinese handler; positions must match
			// it so that one index means the same option in both languages.
			int temp = 0;
			temp = cboxTestMode.SelectedIndex;
			cboxTestMode.Items[0] = "OFF";
			cboxTestMode.Items[1] = "ON";
			cboxTestMode.SelectedIndex = temp;

			temp = cboxWorkMode.SelectedIndex;
			cboxWorkMode.Items[0] = "Freq Mode";
			cboxWorkMode.Items[1] = "CH Mode";
			cboxWorkMode.SelectedIndex = temp;

			temp = cboxVoice.SelectedIndex;
			cboxVoice.Items[0] = "OFF";
			cboxVoice.Items[1] = "ON";
			cboxVoice.SelectedIndex = temp;

			temp = cboxBeep.SelectedIndex;
			cboxBeep.Items[0] = "OFF";
			cboxBeep.Items[1] = "ON";
			cboxBeep.SelectedIndex = temp;
			
			temp = cboxRogger.SelectedIndex;
			cboxRogger.Items[0] = "OFF";
			cboxRogger.Items[1] = "Roger 1";
			cboxRogger.Items[2] = "Roger 2";
			cboxRogger.Items[3] = "Send ID";		
			cboxRogger.SelectedIndex = temp;
			
			temp = cboxCHName.SelectedIndex;
			cboxCHName.Items[0] = "CH NO.";
			cboxCHName.Items[1] = "CH Name";
			cboxCHName.SelectedIndex = temp;
			
			temp = cboxTXPRI.SelectedIndex;
			cboxTXPRI.Items[0] = "Edit";
			cboxTXPRI.Items[1] = "Busy";
			cboxTXPRI.SelectedIndex = temp;

			temp = cboxLight.SelectedIndex;
			cboxLight.Items[0] = "OFF";
			cboxLight.SelectedIndex = temp;

			temp = cboxKeyLock.SelectedIndex;
			cboxKeyLock.Items[0] = "OFF";	
			cboxKeyLock.SelectedIndex = temp;

			temp = cboxTOT.SelectedIndex;
			cboxTOT.Items[0] = "OFF";			
			cboxTOT.SelectedIndex = temp;

			temp = cboxVOX.SelectedIndex;
			cboxVOX.Items[0] = "OFF";
			cboxVOX.Items[1] = "ON";		
			cboxVOX.SelectedIndex = temp;

			temp = cboxNOAA.SelectedIndex;
			cboxNOAA.Items[0] = "OFF";
			cboxNOAA.Items[1] = "ON";
			cboxNOAA.SelectedIndex = temp;

			temp = cboxRadioStanby.SelectedIndex;
			cboxRadioStanby.Items[0] = "OFF";
			cboxRadioStanby.Items[1] = "ON";
			cboxRadioStanby.SelectedIndex = temp;

			temp = cboxTail.SelectedIndex;
			cboxTail.Items[0] = "OFF";
			cboxTail.Items[1] = "ON";			
			cboxTail.SelectedIndex = temp;

			temp = cboxSave.SelectedIndex;
			cboxSave.Items[0] = "OFF";			
			cboxSave.Items[1] = "ON";			
			cboxSave.SelectedIndex = temp;

			temp = cboxScanDIR.SelectedIndex;
			cboxScanDIR.Items[0] = "Up";
			cboxScanDIR.Items[1] = "Down";
			cboxScanDIR.SelectedIndex = temp;

			temp = cboxDualDisplay.SelectedIndex;
			cboxDualDisplay.Items[0] = "OFF";
			cboxDualDisplay.Items[1] = "ON";
			cboxDualDisplay.SelectedIndex = temp;

			temp = cboxTR.SelectedIndex;
			cboxTR.Items[0] = "OFF";
			cboxTR.Items[1] = "Talkaround";
			cboxTR.Items[2] = "Reversal";
			cboxTR.SelectedIndex = temp;

			temp = cboxDualStandby.SelectedIndex;
			cboxDualStandby.Items[0] = "OFF";
			cboxDualStandby.Items[1] = "ON";
			cboxDualStandby.SelectedIndex = temp;
		

			temp = cboxFS1S.SelectedIndex;
			cboxFS1S.Items[0] = "None";
			cboxFS1S.Items[1] = "Monit";
			cboxFS1S.Items[2] = "Freq Detect";
			cboxFS1S.Items[3] = "Talkaround";
			cboxFS1S.Items[4] = "Quick CH";
			cboxFS1S.Items[5] = "Local Alarm";
			cboxFS1S.Items[6] = "Remote Alarm";
			cboxFS1S.Items[7] = "Weather CH";
			cboxFS1S.Items[8] = "Send Tone";
			cboxFS1S.Items[9] = "Roger Beep";
			cboxFS1S.SelectedIndex = temp;

			temp = cboxFS1L.SelectedIndex;
			cboxFS1L.Items[0] = "None";
			cboxFS1L.Items[1] = "Monit";
			cboxFS1L.Items[2] = "Freq Detect";
			cboxFS1L.Items[3] = "Talkaround";
			cboxFS1L.Items[4] = "Quick CH";
			cboxFS1L.Items[5] = "Local Alarm";
			cboxFS1L.Items[6] = "Remote Alarm";
			cboxFS1L.Items[7] = "Weather CH";
			cboxFS1L.Items[8] = "Send Tone";
			cboxFS1L.Items[9] = "Roger Beep";
			cboxFS1L.SelectedIndex = temp;

			temp = cboxFS2S.SelectedIndex;
			cboxFS2S.Items[0] = "None";
			cboxFS2S.Items[1] = "Monit";
			cboxFS2S.Items[2] = "Freq Detect";
			cboxFS2S.Items[3] = "Talkaround";
			cboxFS2S.Items[4] = "Quick CH";
			cboxFS2S.Items[5] = "Local Alarm";
			cboxFS2S.Items[6] = "Remote Alarm";
			cboxFS2S.Items[7] = "Weather CH";
			cboxFS2S.Items[8] = "Send Tone";
			cboxFS2S.Items[9] = "Roger Beep";
			cboxFS2S.SelectedIndex = temp;

			temp = cboxFS2L.SelectedIndex;
			cboxFS2L.Items[0] = "None";
			cboxFS2L.Items[1] = "Monit";
			cboxFS2L.Items[2] = "Freq Detect";
			cboxFS2L.Items[3] = "Talkaround";
			cboxFS2L.Items[4] = "Quick CH";
			cboxFS2L.Items[5] = "Local Alarm";
			cboxFS2L.Items[6] = "Remote Alarm";
			cboxFS2L.Items[7] = "Weather CH";
			cboxFS2L.Items[8] = "Send Tone";
			cboxFS2L.Items[9] = "Roger Beep";
			cboxFS2L.SelectedIndex = temp;
			
			temp = cboxSendMode.SelectedIndex;
			cboxSendMode.Items[0] = "OFF";
			cboxSendMode.Items[1] = "TX Start";
			cboxSendMode.Items[2] = "TX End";		
			cboxSendMode.Items[3] = "Start and End";		
			cboxSendMode.SelectedIndex = temp;

			temp = cboxDTMFDis.SelectedIndex;
			cboxDTMFDis.Items[0] = "OFF";
			cboxDTMFDis.Items[1] = "ON";
			cboxDTMFDis.SelectedIndex = temp;
			
			// Same entry 0 swap; None[1] is "None".
			int index = cboxRxSub.SelectedIndex;
            cboxRxSub.Items[0] = None[Language];
            cboxRxSub.SelectedIndex = index;
            cboxRxSub.Text = cboxRxSub.Items[index].ToString();
			
			index = cboxTxSub.SelectedIndex;
            cboxTxSub.Items[0] = None[Language];
            cboxTxSub.SelectedIndex = index;
            cboxTxSub.Text = cboxTxSub.Items[index].ToString();

			// With Language 1 the list gets PowerItem[2] "High" and PowerItem[3] "Low".
			index = cboxPower.SelectedIndex;
            cboxPower.Items.Clear();
            cboxPower.Items.Add(PowerItem[Language * 2]);
            cboxPower.Items.Add(PowerItem[1 + Language * 2]);
            cboxPower.SelectedIndex = index;

			index = cboxTxLimit.SelectedIndex;
            cboxTxLimit.Items.Clear();
            cboxTxLimit.Items.Add(BusyLock[Language * 3]);
            cboxTxLimit.Items.Add(BusyLock[1 + Language * 3]);
			cboxTxLimit.Items.Add(BusyLock[2 + Language * 3]);
            cboxTxLimit.SelectedIndex = index;

			index = cboxBand.SelectedIndex;
            cboxBand.Items.Clear();
            cboxBand.Items.Add(BandItem[Language * 2]);
            cboxBand.Items.Add(BandItem[1 + Language * 2]);
            cboxBand.SelectedIndex = index;

			index = cboxScan.SelectedIndex;
            cboxScan.Items.Clear();
            cboxScan.Items.Add(ScanAdd[Language * 2]);
            cboxScan.Items.Add(ScanAdd[1 + Language * 2]);
            cboxScan.SelectedIndex = index;

			index = cboxHopping.SelectedIndex;
            cboxHopping.Items.Clear();
            cboxHopping.Items.Add(Encrypt[Language * 4]);
            cboxHopping.Items.Add(Encrypt[1 + Language * 4]);
			cboxHopping.Items.Add(Encrypt[2 + Language * 4]);
			cboxHopping.Items.Add(Encrypt[3 + Language * 4]);
            cboxHopping.SelectedIndex = index;

			index = cboxDcsInput.SelectedIndex;
            cboxDcsInput.Items.Clear();
            cboxDcsInput.Items.Add(DcsStandard[Language * 3]);
            cboxDcsInput.Items.Add(DcsStandard[1 + Language * 3]);
			cboxDcsInput.Items.Add(DcsStandard[2 + Language * 3]);
            cboxDcsInput.SelectedIndex = index;
			
			// Reverse mapping, Chinese block to English block. Example: a power cell holding "低"
			// fails the PowerItem[0] test and then becomes PowerItem[3], "Low".
			for(int i = 0; i < 1001; i++)
			{
				if (listChannel.Items[i].SubItems[3].Text == None[0])
				{
					listChannel.Items[i].SubItems[3].Text = None[1];
				}
				if (listChannel.Items[i].SubItems[5].Text == None[0])
				{
					listChannel.Items[i].SubItems[5].Text = None[1];
				}
				if (listChannel.Items[i].SubItems[6].Text == PowerItem[0])
				{
					listChannel.Items[i].SubItems[6].Text = PowerItem[2];
				}
				if (listChannel.Items[i].SubItems[6].Text == PowerItem[1])
				{
					listChannel.Items[i].SubItems[6].Text = PowerItem[3];
				}
				// BusyLock[0] and Encrypt[0] are the same Chinese word, but they are checked in
				// different cells, so each cell gets its own English word.
				if (listChannel.Items[i].SubItems[7].Text == BusyLock[0])
				{
					listChannel.Items[i].SubItems[7].Text = BusyLock[3];
				}
				if (listChannel.Items[i].SubItems[7].Text == BusyLock[1])
				{
					listChannel.Items[i].SubItems[7].Text = BusyLock[4];
				}
				if (listChannel.Items[i].SubItems[7].Text == BusyLock[2])
				{
					listChannel.Items[i].SubItems[7].Text =  BusyLock[5];
				}
				if (listChannel.Items[i].SubItems[8].Text == BandItem[0])
				{
					listChannel.Items[i].SubItems[8].Text = BandItem[2];
				}
				if (listChannel.Items[i].SubItems[8].Text == BandItem[1])
				{
					listChannel.Items[i].SubItems[8].Text = BandItem[3];
				}
				if (listChannel.Items[i].SubItems[9].Text == ScanAdd[0])
				{
					listChannel.Items[i].SubItems[9].Text = ScanAdd[2];
				}
				if (listChannel.Items[i].SubItems[9].Text == ScanAdd[1])
				{
					listChannel.Items[i].SubItems[9].Text = ScanAdd[3];
				}
				if (listChannel.Items[i].SubItems[10].Text == Encrypt[0])
				{
					listChannel.Items[i].SubItems[10].Text = Encrypt[4];
				}
				if (listChannel.Items[i].SubItems[10].Text == Encrypt[1])
				{
					listChannel.Items[i].SubItems[10].Text = Encrypt[5];
				}
				if (listChannel.Items[i].SubItems[10].Text == Encrypt[2])
				{
					listChannel.Items[i].SubItems[10].Text = Encrypt[6];
				}
				if (listChannel.Items[i].SubItems[10].Text == Encrypt[3])
				{
					listChannel.Items[i].SubItems[10].Text = Encrypt[7];
				}
				if (listChannel.Items[i].SubItems[11].Text == DcsStandard[0])
				{
					listChannel.Items[i].SubItems[11].Text = DcsStandard[3];
				}
				if (listChannel.Items[i].SubItems[11].Text == DcsStandard[1])
				{
					listChannel.Items[i].SubItems[11].Text = DcsStandard[4];
				}
				if (listChannel.Items[i].SubItems[11].Text == DcsStandard[2])
				{
					listChannel.Items[i].SubItems[11].Text = DcsStandard[5];
				}
			}		
		}
		
		/// <summary>
		/// Accepts the sixteen DTMF symbols: digits 0-9, capital A to D, * and #; lowercase letters
		/// are rejected.
		/// </summary>
		private bool CheckText(char a)
		{
			if(a >= '0' && a <= '9') return true;
			if(a == 'A' || a == 'B' || a == 'C' || a ==  'D' || a == '*' || a == '#') return true;
			return false;
		}
		/// <summary>
		/// Strips every character CheckText rejects, then writes the code into the record at 36144:
		/// one byte per character, 0xFF padding up to the fifteenth byte, and the length in byte
		/// 36159. Example: "12#" gives 0x31, 0x32, 0x23 at 36144 to 36146, 0xFF at 36147 to 36158
		/// and 3 at 36159.
		/// </summary>
		private void txtDTMF1_TextChanged(object sender, EventArgs e)
		{
			string tempstr;
			for(int i = 0; i < txtDTMF1.Text.Length; i++)
			{
				tempstr = txtDTMF1.Text.Substring(i,1);
				// Replace removes every copy of the rejected character at once; assigning Text
				// raises TextChanged again, so this handler re-enters and filters and stores the
				// shortened text itself.
				if(!CheckText(tempstr[0])) txtDTMF1.Text = txtDTMF1.Text.Replace(tempstr, string.Empty);
			}
			// The cast keeps the low byte of each char, which for the accepted symbols is their
			// ASCII code.
			for(int i = 0; i < txtDTMF1.Text.Length; i++) bufAll[36144+i] = (byte)txtDTMF1.Text[i];
			// An empty text leaves all 15 code bytes as 0xFF and a length of 0.
			for(int i = txtDTMF1.Text.Length; i < 15; i++) bufAll[36144+i] = 0xFF;
			bufAll[36159] = (byte)txtDTMF1.Text.Length;
		}
		/// <summary>
		/// Same filtering and layout as txtDTMF1, in the next record: code at 36160 to 36174,
		/// length at 36175.
		/// </summary>
		private void txtDTMF2_TextChanged(object sender, EventArgs e)
		{
			string tempstr;
			for(int i = 0; i < txtDTMF2.Text.Length; i++)
			{
				tempstr = txtDTMF2.Text.Substring(i,1);
				if(!CheckText(tempstr[0])) txtDTMF2.Text = txtDTMF2.Text.Replace(tempstr, string.Empty);
			}
			for(int i = 0; i < txtDTMF2.Text.Length; i++) bufAll[36160+i] = (byte)txtDTMF2.Text[i];
			for(int i = txtDTMF2.Text.Length; i < 15; i++) bufAll[36160+i] = 0xFF;
			bufAll[36175] = (byte)txtDTMF2.Text.Length;
		}
		/// <summary>
		/// Third record, same layout: code at 36176 to 36190, length at 36191.
		/// </summary>
		private void txtDTMF3_TextChanged(object sender, EventArgs e)
		{
			string tempstr;
			for(int i = 0; i < txtDTMF3.Text.Length; i++)
			{
				tempstr = txtDTMF3.Text.Substring(i,1);
				if(!CheckText(tempstr[0])) txtDTMF3.Text = txtDTMF3.Text.Replace(tempstr, string.Empty);
			}
			for(int i = 0; i < txtDTMF3.Text.Length; i++) bufAll[36176+i] = (byte)txtDTMF3.Text[i];
			for(int i = txtDTMF3.Text.Length; i < 15; i++) bufAll[36176+i] = 0xFF;
			bufAll[36191] = (byte)txtDTMF3.Text.Length;
		}
	}
}
