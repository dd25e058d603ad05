/*
 * Keeps parts of the shared byte image bufAll in step with the form's DTMF and code text boxes,
 * and handles two toolbar buttons. Each text-box handler removes every character that CheckText
 * rejects, then writes the text into its own 16-byte slot in bufAll. The slots run back to back
 * from 36192 to 36447, one per box. Each slot holds the character bytes, 0xFF padding up to byte
 * 15, and the text length in byte 15. The toolbar handlers toggle which controls are shown, or
 * switch Comm between two baud rates and relabel the mode button.
 */
using System;
using System.Data.OleDb;
using System.IO.Ports;
using System.Media;
using System.Windows.Forms;
using Microsoft.Win32;

using GK_D518.Properties;


namespace UV518
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        #region DTMF4
        /// <summary>
        /// Writes txtDTMF4 into bufAll[36192..36207]. The later handlers repeat these same steps at
        /// higher offsets.
        /// </summary>
        private void txtDTMF4_TextChanged(object sender, System.EventArgs e)
        {
            // Holds the one-character string tested in the current pass of the loop.
            string s;
            for (int i = 0; i < txtDTMF4.Text.Length; i++)
            {
                s = txtDTMF4.Text.Substring(i, 1);
                // Replace drops every copy of the rejected character, not only the one at i.
                // Assigning Text raises TextChanged again, so this handler runs again on the
                // shortened text before this pass goes on.
                if (!CheckText(s[0])) txtDTMF4.Text = txtDTMF4.Text.Replace(s, string.Empty);
            }

            // Each char is cast to a byte. For ASCII input the byte is the character code, so '1'
            // is stored as 0x31.
            for (int i = 0; i < txtDTMF4.Text.Length; i++)
                bufAll[36192 + i] = (byte)txtDTMF4.Text[i];
            // Pads the unused character bytes with 0xFF, so text left over from a longer earlier
            // entry does not stay in the slot.
            for (int i = txtDTMF4.Text.Length; i < 15; i++)
                bufAll[36192 + i] = 0xFF;
            // Byte 15 of the slot holds the length. For "123": 36192..36194 = 0x31,0x32,0x33,
            // 36195..36206 = 0xFF, and 36207 = 3. An empty box gives fifteen 0xFF bytes and a
            // length of 0.
            bufAll[36207] = (byte)txtDTMF4.Text.Length;
        }
        #endregion

        #region DTMF5
        /// <summary>
        /// Same steps for txtDTMF5: characters at 36208..36222, length at 36223.
        /// </summary>
        private void txtDTMF5_TextChanged(object sender, System.EventArgs e)
        {
            string s;
            for (int i = 0; i < txtDTMF5.Text.Length; i++)
            {
                s = txtDTMF5.Text.Substring(i, 1);
                if (!CheckText(s[0])) txtDTMF5.Text = txtDTMF5.Text.Replace(s, string.Empty);
            }

            for (int i = 0; i < txtDTMF5.Text.Length; i++)
                bufAll[36208 + i] = (byte)txtDTMF5.Text[i];
            for (int i = txtDTMF5.Text.Length; i < 15; i++)
                bufAll[36208 + i] = 0xFF;
            bufAll[36223] = (byte)txtDTMF5.Text.Length;
        }
        #endregion

        #region  DTMF6
        /// <summary>
        /// Same steps for txtDTMF6: characters at 36224..36238, length at 36239.
        /// </summary>
        private void txtDTMF6_TextChanged(object sender, System.EventArgs e)
        {
            string s;
            for (int i = 0; i < txtDTMF6.Text.Length; i++)
            {
                s = txtDTMF6.Text.Substring(i, 1);
                if (!CheckText(s[0])) txtDTMF6.Text = txtDTMF6.Text.Replace(s, string.Empty);
            }

            for (int i = 0; i < txtDTMF6.Text.Length; i++)
                bufAll[36224 + i] = (byte)txtDTMF6.Text[i];
            for (int i = txtDTMF6.Text.Length; i < 15; i++)
                bufAll[36224 + i] = 0xFF;
            bufAll[36239] = (byte)txtDTMF6.Text.Length;
        }
        #endregion

        #region  DTMF7
        /// <summary>
        /// Same steps for txtDTMF7: characters at 36240..36254, length at 36255.
        /// </summary>
        private void txtDTMF7_TextChanged(object sender, System.EventArgs e)
        {
            string s;
            for (int i = 0; i < txtDTMF7.Text.Length; i++)
            {
                s = txtDTMF7.Text.Substring(i, 1);
                if (!CheckText(s[0])) txtDTMF7.Text = txtDTMF7.Text.Replace(s, string.Empty);
            }

            for (int i = 0; i < txtDTMF7.Text.Length; i++)
                bufAll[36240 + i] = (byte)txtDTMF7.Text[i];
            for (int i = txtDTMF7.Text.Length; i < 15; i++)
                bufAll[36240 + i] = 0xFF;
            bufAll[36255] = (byte)txtDTMF7.Text.Length;
        }
        #endregion

        #region  DTMF8
        /// <summary>
        /// Same steps for txtDTMF8: characters at 36256..36270, length at 36271.
        /// </summary>
        private void txtDTMF8_TextChanged(object sender, System.EventArgs e)
        {
            string s;
            for (int i = 0; i < txtDTMF8.Text.Length; i++)
            {
                s = txtDTMF8.Text.Substring(i, 1);
                if (!CheckText(s[0])) txtDTMF8.Text = txtDTMF8.Text.Replace(s, string.Empty);
            }

            for (int i = 0; i < txtDTMF8.Text.Length; i++)
                bufAll[36256 + i] = (byte)txtDTMF8.Text[i];
            for (int i = txtDTMF8.Text.Length; i < 15; i++)
                bufAll[36256 + i] = 0xFF;
            bufAll[36271] = (byte)txtDTMF8.Text.Length;
        }
        #endregion

        #region  DTMF9
        /// <summary>
        /// Same steps for txtDTMF9: characters at 36272..36286, length at 36287.
        /// </summary>
        private void txtDTMF9_TextChanged(object sender, System.EventArgs e)
        {
            string s;
            for (int i = 0; i < txtDTMF9.Text.Length; i++)
            {
                s = txtDTMF9.Text.Substring(i, 1);
                if (!CheckText(s[0])) txtDTMF9.Text = txtDTMF9.Text.Replace(s, string.Empty);
            }

            for (int i = 0; i < txtDTMF9.Text.Length; i++)
                bufAll[36272 + i] = (byte)txtDTMF9.Text[i];
            for (int i = txtDTMF9.Text.Length; i < 15; i++)
                bufAll[36272 + i] = 0xFF;
            bufAll[36287] = (byte)txtDTMF9.Text.Length;
        }
        #endregion

        #region   DTMF10
        /// <summary>
        /// Same steps for txtDTMF10: characters at 36288..36302, length at 36303.
        /// </summary>
        private void txtDTMF10_TextChanged(object sender, System.EventArgs e)
        {
            string s;
            for (int i = 0; i < txtDTMF10.Text.Length; i++)
            {
                s = txtDTMF10.Text.Substring(i, 1);
                if (!CheckText(s[0])) txtDTMF10.Text = txtDTMF10.Text.Replace(s, string.Empty);
            }

            for (int i = 0; i < txtDTMF10.Text.Length; i++)
                bufAll[36288 + i] = (byte)txtDTMF10.Text[i];
            for (int i = txtDTMF10.Text.Length; i < 15; i++)
                bufAll[36288 + i] = 0xFF;
            bufAll[36303] = (byte)txtDTMF10.Text.Length;
        }
        #endregion

        #region  DTMF11
        /// <summary>
        /// Same steps for txtDTMF11: characters at 36304..36318, length at 36319.
        /// </summary>
        private void txtDTMF11_TextChanged(object sender, System.EventArgs e)
        {
            string s;
            for (int i = 0; i < txtDTMF11.Text.Length; i++)
            {
                s = txtDTMF11.Text.Substring(i, 1);
                if (!CheckText(s[0])) txtDTMF11.Text = txtDTMF11.Text.Replace(s, string.Empty);
            }

            for (int i = 0; i < txtDTMF11.Text.Length; i++)
                bufAll[36304 + i] = (byte)txtDTMF11.Text[i];
            for (int i = txtDTMF11.Text.Length; i < 15; i++)
                bufAll[36304 + i] = 0xFF;
            bufAll[36319] = (byte)txtDTMF11.Text.Length;
        }
        #endregion

        #region  DTMF12
        /// <summary>
        /// Same steps for txtDTMF12: characters at 36320..36334, length at 36335.
        /// </summary>
        private void txtDTMF12_TextChanged(object sender, System.EventArgs e)
        {
            string s;
            for (int i = 0; i < txtDTMF12.Text.Length; i++)
            {
                s = txtDTMF12.Text.Substring(i, 1);
                if (!CheckText(s[0])) txtDTMF12.Text = txtDTMF12.Text.Replace(s, string.Empty);
            }

            for (int i = 0; i < txtDTMF12.Text.Length; i++)
                bufAll[36320 + i] = (byte)txtDTMF12.Text[i];
            for (int i = txtDTMF12.Text.Length; i < 15; i++)
                bufAll[36320 + i] = 0xFF;
            bufAll[36335] = (byte)txtDTMF12.Text.Length;
        }
        #endregion

        #region  DTMF13
        /// <summary>
        /// Same steps for txtDTMF13: characters at 36336..36350, length at 36351.
        /// </summary>
        private void txtDTMF13_TextChanged(object sender, System.EventArgs e)
        {
            string s;
            for (int i = 0; i < txtDTMF13.Text.Length; i++)
            {
                s = txtDTMF13.Text.Substring(i, 1);
                if (!CheckText(s[0])) txtDTMF13.Text = txtDTMF13.Text.Replace(s, string.Empty);
            }

            for (int i = 0; i < txtDTMF13.Text.Length; i++)
                bufAll[36336 + i] = (byte)txtDTMF13.Text[i];
            for (int i = txtDTMF13.Text.Length; i < 15; i++)
                bufAll[36336 + i] = 0xFF;
            bufAll[36351] = (byte)txtDTMF13.Text.Length;
        }
        #endregion

        #region  DTMF14
        /// <summary>
        /// Same steps for txtDTMF14: characters at 36352..36366, length at 36367.
        /// </summary>
        private void txtDTMF14_TextChanged(object sender, System.EventArgs e)
        {
            string s;
            for (int i = 0; i < txtDTMF14.Text.Length; i++)
            {
                s = txtDTMF14.Text.Substring(i, 1);
                if (!CheckText(s[0])) txtDTMF14.Text = txtDTMF14.Text.Replace(s, string.Empty);
            }

            for (int i = 0; i < txtDTMF14.Text.Length; i++)
                bufAll[36352 + i] = (byte)txtDTMF14.Text[i];
            for (int i = txtDTMF14.Text.Length; i < 15; i++)
                bufAll[36352 + i] = 0xFF;
            bufAll[36367] = (byte)txtDTMF14.Text.Length;
        }
        #endregion

        #region  DTMF15
        /// <summary>
        /// Same steps for txtDTMF15: characters at 36368..36382, length at 36383.
        /// </summary>
        private void txtDTMF15_TextChanged(object sender, System.EventArgs e)
        {
            string s;
            for (int i = 0; i < txtDTMF15.Text.Length; i++)
            {
                s = txtDTMF15.Text.Substring(i, 1);
                if (!CheckText(s[0])) txtDTMF15.Text = txtDTMF15.Text.Replace(s, string.Empty);
            }

            for (int i = 0; i < txtDTMF15.Text.Length; i++)
                bufAll[36368 + i] = (byte)txtDTMF15.Text[i];
            for (int i = txtDTMF15.Text.Length; i < 15; i++)
                bufAll[36368 + i] = 0xFF;
            bufAll[36383] = (byte)txtDTMF15.Text.Length;
        }
        #endregion

        #region   DTMF16
        /// <summary>
        /// Same steps for txtDTMF16: characters at 36384..36398, length at 36399.
        /// </summary>
        private void txtDTMF16_TextChanged(object sender, System.EventArgs e)
        {
            string s;
            for (int i = 0; i < txtDTMF16.Text.Length; i++)
            {
                s = txtDTMF16.Text.Substring(i, 1);
                if (!CheckText(s[0])) txtDTMF16.Text = txtDTMF16.Text.Replace(s, string.Empty);
            }

            for (int i = 0; i < txtDTMF16.Text.Length; i++)
                bufAll[36384 + i] = (byte)txtDTMF16.Text[i];
            for (int i = txtDTMF16.Text.Length; i < 15; i++)
                bufAll[36384 + i] = 0xFF;
            bufAll[36399] = (byte)txtDTMF16.Text.Length;
        }
        #endregion
        
        #region  txtKill
        /// <summary>
        /// Same steps for txtKill, in the slot right after the sixteenth DTMF slot: characters at
        /// 36400..36414, length at 36415.
        /// </summary>
        private void txtKill_TextChanged(object sender, System.EventArgs e)
        {
            string s;
            for (int i = 0; i < txtKill.Text.Length; i++)
            {
                s = txtKill.Text.Substring(i, 1);
                if (!CheckText(s[0])) txtKill.Text = txtKill.Text.Replace(s, string.Empty);
            }

            for (int i = 0; i < txtKill.Text.Length; i++)
                bufAll[36400 + i] = (byte)txtKill.Text[i];
            for (int i = txtKill.Text.Length; i < 15; i++)
                bufAll[36400 + i] = 0xFF;
            bufAll[36415] = (byte)txtKill.Text.Length;
        }
        #endregion

        #region  txtStun
        /// <summary>
        /// Same steps for txtStun: characters at 36416..36430, length at 36431.
        /// </summary>
        private void txtStun_TextChanged(object sender, System.EventArgs e)
        {
            string s;
            for (int i = 0; i < txtStun.Text.Length; i++)
            {
                s = txtStun.Text.Substring(i, 1);
                if (!CheckText(s[0])) txtStun.Text = txtStun.Text.Replace(s, string.Empty);
            }

            for (int i = 0; i < txtStun.Text.Length; i++)
                bufAll[36416 + i] = (byte)txtStun.Text[i];
            for (int i = txtStun.Text.Length; i < 15; i++)
                bufAll[36416 + i] = 0xFF;
            bufAll[36431] = (byte)txtStun.Text.Length;
        }
        #endregion

        #region txtWakeup
        /// <summary>
        /// Same steps for txtWakeup, the last slot: characters at 36432..36446, length at 36447.
        /// </summary>
        private void txtWakeup_TextChanged(object sender, System.EventArgs e)
        {
            string s;
            for (int i = 0; i < txtWakeup.Text.Length; i++)
            {
                s = txtWakeup.Text.Substring(i, 1);
                if (!CheckText(s[0])) txtWakeup.Text = txtWakeup.Text.Replace(s, string.Empty);
            }

            for (int i = 0; i < txtWakeup.Text.Length; i++)
                bufAll[36432 + i] = (byte)txtWakeup.Text[i];
            for (int i = txtWakeup.Text.Length; i < 15; i++)
                bufAll[36432 + i] = 0xFF;
            bufAll[36447] = (byte)txtWakeup.Text.Length;
        }
        #endregion

        private void numDecodeTH_ValueChanged(object sender, System.EventArgs e)
        {
        }

        #region 显示\隐藏 部件（界面控件）
        /// <summary>
        /// Works in two clicks. The first click only shows txt_test. The second click reads the
        /// typed command, acts on it, then clears and hides the box.
        /// </summary>
        private void tbtnCommand_Click(object sender, System.EventArgs e)
        {
            if (txt_test.Visible == false)
            {
                txt_test.Visible = true;
            }
            else//命令种类处理 RZON, RZOFF, BANDON, BANDOFF
            {
                // The matches are exact and case-sensitive. RZON and RZOFF show or hide labFCC and
                // cboxTestMode together, and BANDON and BANDOFF show or hide GrpTXAllow.
                if (txt_test.Text == "RZON")
                {
                    labFCC.Visible = true;
                    cboxTestMode.Visible = true;
                }
                else if (txt_test.Text == "RZOFF")
                {
                    labFCC.Visible = false;
                    cboxTestMode.Visible = false;
                }
                else if (txt_test.Text == "BANDON")
                {
                    GrpTXAllow.Visible = true;
                }
                else if (txt_test.Text == "BANDOFF")
                {
                    GrpTXAllow.Visible = false;
                }

                // Runs for any text, including an unknown command, so the next click always starts
                // again by showing an empty box.
                txt_test.Text = "";
                txt_test.Visible = false;
            }
        }
        #endregion


        //串口模式切换
        #region 改变 通讯模式
        private void tbtnMode_Click(object sender, System.EventArgs e)
        {
            // flg_PortMode true means 115200 baud and false means 19200, and each click flips
            // between the two. The button text names the rate just chosen, in Chinese when
            // Language is 0 and in English for any other value.
            if (flg_PortMode)
            {
                flg_PortMode = false;
                Comm.BaudRate = 19200;
                if(Language==0)
                tbtnMode.Text = "低速模式";
                  else
                tbtnMode.Text = "Slow Mode";
            }
            else
            {
                 flg_PortMode = true;
                Comm.BaudRate = 115200;
                if(Language==0)
                tbtnMode.Text = "正常模式";
                 else
                tbtnMode.Text = "Normal Mode";
            }
 
        }
        #endregion
       
    }
}
