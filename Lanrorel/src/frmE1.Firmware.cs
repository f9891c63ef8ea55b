/*
 * Reads and writes the device settings fields, keeps the service connection indicator current,
 * runs the firmware update steps and builds the FPGA shared-memory frames. getData and setData are
 * inverses: they pack the form fields into a short list of strings and unpack them again.
 * abrirFirmware fills dataFirmware and indexerFirmware from a .pin file. ResizeArray then merges
 * those rows into lDataFirmware and lIndexerFirmware, which writeFirmware and verifyWrite both
 * read, so it has to run before either. The boot, erase, write and verify steps share the last,
 * isBoot and receivedBytes fields with the reply path: each sets last before sending and then
 * blocks in Wait.
 */
using Lanrorel.Driver;
using Lanrorel.Driver.Enumeradores;
using Lanrorel.ExternalTools;
using Lanrorel.Portabilidade;
using Lanrorel.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Lanrorel
{
	public partial class frmE1 : Form
	{
        /// <summary>
        /// Builds six strings and appends the count. The flags use bit values 1, 4, 8, 16 and 32,
        /// so with CRC and Diag checked the first string is "33". The levels string holds TX in the
        /// high nibble and RX gain in the low nibble, so TX 3 and RX 5 give 53, written in decimal
        /// with at least two digits.
        /// </summary>
        private List<string> getData()
        {
			int flags = 0;
			flags += (chHabilitaCRC.Checked ? 1 : 0);
			flags += (chEnableClockReference.Checked ? 4 : 0);
			flags += (chDisableDDR.Checked ? 8 : 0);
			flags += (chDisableSmartSearch.Checked ? 16 : 0);
			flags += (chDiag.Checked ? 32 : 0);
			int levels = this.trLevelTXE1.Value << 4;
			levels += this.trLevelGainRX.Value;
			byte[] registeredAreaCode = GetRegisteredAreaCode();
			string text = "";
			int i;
			for (i = 0; i < registeredAreaCode.Length; i++)
			{
				// Each byte becomes two lowercase hex digits, so the 18-byte area bitmap becomes
				// 36 characters.
				text += Convert.ToString(registeredAreaCode[i], 16).PadLeft(2, '0');
			}
            List<string> list = new List<string>
            {
                flags.ToString("00"),
                levels.ToString("00"),
                txtDDD.Text,
                txtExterno.Text,
                txtRamalPadrao.Text,
                text
            };
            // The count is written in hex ("6" here), while setData reads it back as decimal, and
            // the two agree only while the count is below 10.
            list.Add(Convert.ToString(list.Count, 16));
			return list;
        }

		private void setData(string[] dados)
		{
			try
			{
				// If the trailing count does not match the number of other entries, no field is
				// changed. A short array or a field that cannot be parsed throws, and the
				// exception is logged in the catch.
				if (Convert.ToInt32(dados[dados.Length - 1]) == dados.Length - 1)
				{
					int flags = Convert.ToInt32(dados[0]);
					this.chHabilitaCRC.Checked = ((flags & 1) != 0);
					this.chEnableClockReference.Checked = ((flags & 4) != 0);
					this.chDisableDDR.Checked = ((flags & 8) != 0);
					this.chDisableSmartSearch.Checked = ((flags & 16) != 0);
					this.chDiag.Checked = ((flags & 32) != 0);
					int levels = Convert.ToInt32(dados[1]);
					// Mask 240 keeps bits 4 to 7, which is the TX level that getData shifted left
					// by 4.
					this.trLevelTXE1.Value = (levels & 240) >> 4;
					// Setting Value does not raise the TrackBar Scroll event, so the handlers are
					// called directly to keep their dependent display in step.
					this.trLevelTXE1_Scroll(new object(), new EventArgs());
					this.trLevelGainRX.Value = (levels & 15);
					this.trLevelGainRX_Scroll(new object(), new EventArgs());
					this.txtDDD.Text = dados[2];
					this.txtExterno.Text = dados[3];
					this.txtRamalPadrao.Text = dados[4];
					string text = dados[5];
					List<byte> list = new List<byte>();
					// Two hex characters make one byte. An odd-length string throws in Substring
					// and lands in the catch.
					for (int i = 0; i < text.Length; i += 2)
					{
						list.Add(Convert.ToByte(text.Substring(i, 2), 16));
					}
					SetRegisteredAreaCode(list.ToArray());
				}
			}
			catch (Exception ex)
			{
				if (!(ex is ObjectDisposedException))
				{
					Logger.Error(ex, Logger.ErrorLevel.Error, "");
				}
			}
		}

		private void timerConnection_Tick(object sender, EventArgs e)
		{
			try
			{
				// A channel lost with the service is opened again once the service answers.
				if (!this.ServiceConnected)
				{
					// The new channel is stored in serviceWcf under _serviceLock, and the service
					// counts as connected only if TestConnection returns true. An exception leaves
					// ServiceConnected false, so the next tick tries again.
					lock (this._serviceLock)
						this.ServiceConnected = (this.serviceWcf = this.channelFactory.CreateChannel()).TestConnection();
				}
				// The RGB logo means both the service and the device answer; otherwise the PB logo
				// and "Desconectado" are shown.
				if (this.ServiceConnected && this.DeviceActive(this._ipToConnect))
				{
					this.pictureBox1.Image = Lanrorel.Properties.Resources.Logomarca_Dalnetra_RGB;
					this.SetMessage("");
				}
				else
				{
					this.pictureBox1.Image = Lanrorel.Properties.Resources.Logomarca_Dalnetra_PB;
					this.SetMessage("Desconectado");
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Returns false when the dialog is cancelled or Open throws. It returns true after OK even
		/// when FileName is empty, in which case the firmware arrays are left as they were.
		/// </summary>
		private bool abrirFirmware()
		{
			try
			{
				Firmware firmware = new Firmware();
				using (OpenFileDialog openFileDialog = new OpenFileDialog())
				{
					openFileDialog.Filter = "Firmware (*.pin)|*.pin";
					if (openFileDialog.ShowDialog() != DialogResult.OK)
					{
						return false;
					}
					if (!string.IsNullOrEmpty(openFileDialog.FileName))
					{
						string fileName = openFileDialog.FileName;
						firmware.Open(fileName, out this.dataFirmware, out this.indexerFirmware);
						this.txtArquivo.Text = new System.IO.FileInfo(fileName).Name;
					}
					return true;
				}
			}
			catch (Exception ex)
			{
				if (!(ex is ObjectDisposedException))
				{
					Logger.Error(ex, Logger.ErrorLevel.Error, "");
				}
				return false;
			}
		}

		/// <summary>
		/// Makes at most three attempts to reach the bootloader. A Wait timeout on any attempt
		/// returns TimeOut at once, without the remaining attempts.
		/// </summary>
		private RetFir processaBoot()
		{
			try
			{
				int tries = 0;
				do
				{
					this.SendDataProtected(this._ipToConnect, MCRequestCommands.EnterInBoot, null);
					if (!this.Wait(15))
					{
						this.SetMessage("Timed Out");
						this.SetEnabled(this.btEnviarFirmware, false);
						return RetFir.TimeOut;
					}
					if (this.isBoot)
					{
						this.SetMessage("BootLoader");
						this.SetEnabled(this.btEnviarFirmware, true);
						return RetFir.OK;
					}
					// The device is not yet in boot mode, so it is told to jump to the bootloader
					// and given a second before EnterInBoot is asked again.
					this.SendDataProtected(this._ipToConnect, MCRequestCommands.JumpToBootApplication, new List<byte>
					{
						BOOT_MODE_BOOTLOADER
					});
					System.Threading.Thread.Sleep(1000);
					tries++;
				}
				while (!this.isBoot && tries < 3);
				return RetFir.Erro;
			}
			catch (Exception ex)
			{
				if (!(ex is ObjectDisposedException))
				{
					Logger.Error(ex, Logger.ErrorLevel.Error, "");
				}
				return RetFir.Exception;
			}
		}

		/// <summary>
		/// Sends the application boot mode, clears last, pauses a second and then sends EnterInBoot
		/// once without waiting for a reply, before resetting progress and disabling the send
		/// button.
		/// </summary>
		private void exitBoot()
		{
			this.SetMessage("Exit");
			this.SendDataProtected(this._ipToConnect, MCRequestCommands.JumpToBootApplication, new List<byte>
			{
				BOOT_MODE_APLICATIVO
			});
			this.last = Request.None;
			System.Threading.Thread.Sleep(1000);
			this.SendDataProtected(this._ipToConnect, MCRequestCommands.EnterInBoot, null);
			this.SetMessage("");
			ResetAdvance();
			this.SetEnabled(this.btEnviarFirmware, false);
		}

		/// <summary>
		/// Reads back every block in the address window and compares it with the file data. It
		/// returns Disconnect, TimeOut, Erro or Exception on the first problem and OK when all
		/// blocks match.
		/// </summary>
		private RetFir verifyWrite()
		{
			if (!DeviceActive(_ipToConnect))
			{
				return RetFir.Disconnect;
			}
			try
			{
				this.SetMessage("Verify");
				uint[] addresses = this.lIndexerFirmware.ToArray();
				byte[][] blocks = this.lDataFirmware.ToArray();
				for (int i = 0; i < addresses.Length; i++)
				{
					if (!DeviceActive(_ipToConnect))
					{
						return RetFir.Disconnect;
					}
					this.last = Request.None;
					// An empty block marks the end of the list, so no later block is read back.
					if (blocks[i].Length == 0)
					{
						break;
					}
					// Blocks outside 32768 to 98304 inclusive are skipped without a read. The
					// window is the same one writeFirmware uses, so both methods visit the same
					// indexes.
					if (addresses[i] >= 32768u && addresses[i] <= 98304u)
					{
						List<byte> list = new List<byte>();
						// On a little-endian machine bytes[3] is the most significant byte, so the
						// address goes out big-endian: 32832 is sent as 00 00 80 40. The two
						// length bytes follow high-first, so 64 is sent as 00 40.
						byte[] bytes = BitConverter.GetBytes(addresses[i]);
						list.Add(bytes[3]);
						list.Add(bytes[2]);
						list.Add(bytes[1]);
						list.Add(bytes[0]);
						byte[] lengthBytes = BitConverter.GetBytes(blocks[i].Length);
						list.Add(lengthBytes[1]);
						list.Add(lengthBytes[0]);
						last = Request.Read;
						SendDataProtected(_ipToConnect, MCRequestCommands.ReadMemory, list);
						if (!Wait(5))
						{
							last = Request.None;
							SetMessage("Erro" + i);
							return RetFir.TimeOut;
						}
						// Progress advances by block index once the reply has arrived, and the
						// reply data is then compared with the file data.
						SetAdvance(i, true);
						uint offset;
						// The comparison runs over receivedBytes.Length, so a reply longer than
						// the block would index past blocks[i].
						for (offset = 0u; offset < receivedBytes.Length; offset += 1u)
						{
							if (blocks[i][offset] != receivedBytes[offset])
							{
								last = Request.None;
								SetMessage("Erro" + i);
								return RetFir.Erro;
							}
						}
					}
				}
				return RetFir.OK;
			}
			catch (Exception ex)
			{
				last = Request.None;
				if (!(ex is ObjectDisposedException))
				{
					Logger.Error(ex, Logger.ErrorLevel.Error, "");
				}
				return RetFir.Exception;
			}
		}

		/// <summary>
		/// Sends each block in the window as one WriteMemory frame and waits for the reply before
		/// sending the next block.
		/// </summary>
		private RetFir writeFirmware()
		{
			try
			{
				if (!DeviceActive(_ipToConnect))
				{
					return RetFir.Disconnect;
				}
				SetMessage("Write");
				byte[][] blocks = this.lDataFirmware.ToArray();
				uint[] addresses = this.lIndexerFirmware.ToArray();
				for (int i = 0; i < addresses.Length; i++)
				{
					if (!DeviceActive(_ipToConnect))
					{
						return RetFir.Disconnect;
					}
					this.last = Request.None;
					if (blocks[i].Length == 0)
					{
						break;
					}
					List<byte> list = new List<byte>();
					if (addresses[i] >= 32768u && addresses[i] <= 98304u)
					{
						byte[] bytes = BitConverter.GetBytes(addresses[i]);
						list.Add(bytes[3]);
						list.Add(bytes[2]);
						list.Add(bytes[1]);
						list.Add(bytes[0]);
						// A block shorter than 4 bytes is padded with 128 up to exactly 4 bytes,
						// and its length field is written as 4. For example, 2 bytes b0 b1 are
						// sent with length 00 04 and data b0 b1 80 80.
						if (blocks[i].Length < 4)
						{
							list.Add(0);
							list.Add(4);
							byte[] padding = new byte[4 - blocks[i].Length];
							List<byte> paddedBlock = new List<byte>();
							int j;
							for (j = 0; j < padding.Length; j++)
							{
								padding[j] = 128;
							}
							paddedBlock.AddRange(blocks[i]);
							paddedBlock.AddRange(padding);
							list.AddRange(paddedBlock.ToArray());
						}
						else
						{
							byte[] lengthBytes = BitConverter.GetBytes(blocks[i].Length);
							list.Add(lengthBytes[1]);
							list.Add(lengthBytes[0]);
							list.AddRange(blocks[i]);
						}
						// The frame is zero-filled to 134 bytes: a 6-byte header plus up to 128
						// data bytes. A block longer than 128 bytes is sent unpadded at its own
						// length.
						if (list.Count < 134)
						{
							byte[] collection = new byte[134 - list.Count];
							list.AddRange(collection);
						}
						last = Request.Write;
						SendDataProtected(_ipToConnect, MCRequestCommands.WriteMemory, list);
						if (!Wait(5))
						{
							last = Request.None;
							SetMessage("Erro index:" + i);
							return RetFir.TimeOut;
						}
						SetAdvance(i, true);
					}
				}
				return RetFir.OK;
			}
			catch (Exception ex)
			{
				last = Request.None;
				if (!(ex is ObjectDisposedException))
				{
					Logger.Error(ex, Logger.ErrorLevel.Error, "");
				}
				return RetFir.Exception;
			}
		}

		/// <summary>
		/// Sends a single ErasePage49 request, waits up to 15 for its reply, and on success sets
		/// progress to 100.
		/// </summary>
		private RetFir eraseFirmware()
		{
			try
			{
				this.SetMessage("Erase");
				this.last = Request.Erase;
				this.SendDataProtected(this._ipToConnect, MCRequestCommands.ErasePage49, null);
				if (!this.Wait(15))
				{
					this.last = Request.None;
					this.SetMessage("TimeOut - ExeErase");
					return RetFir.TimeOut;
				}
				this.SetAdvance(100, true);
				return RetFir.OK;
			}
			catch (Exception ex)
			{
				this.last = Request.None;
				if (!(ex is ObjectDisposedException))
				{
					Logger.Error(ex, Logger.ErrorLevel.Error, "");
				}
				return RetFir.Exception;
			}
		}

		/// <summary>
		/// Walks the [address, length] rows until it reaches a row whose length is zero. Each row
		/// starting in 32768 to below 97792 becomes a block. A row is joined with the next one only
		/// when the next one starts exactly where it ends and the two lengths add up to 64 or less;
		/// the next row is then skipped. So (0x8000,32) and (0x8020,32) become one 64-byte block,
		/// but (0x8000,40) and (0x8028,40) stay as two. At most two rows are ever joined.
		/// </summary>
		private void ResizeArray()
		{
			try
			{
				this.lDataFirmware.Clear();
				this.lIndexerFirmware.Clear();
				List<byte> list = new List<byte>();
				for (int i = 0; i < indexerFirmware.Length; i++)
				{
					list.Clear();
					if (indexerFirmware[i, 1] == 0u)
					{
						break;
					}
					if (indexerFirmware[i, 0] >= 32768u && indexerFirmware[i, 0] < 97792u)
					{
						if (indexerFirmware[i, 0] + indexerFirmware[i, 1] == indexerFirmware[i + 1, 0])
						{
							if (indexerFirmware[i, 1] + indexerFirmware[i + 1, 1] <= 64u)
							{
								list.AddRange(this.dataFirmware[i]);
								list.AddRange(this.dataFirmware[i + 1]);
								lDataFirmware.Add(list.ToArray());
								lIndexerFirmware.Add(indexerFirmware[i, 0]);
								i++;
							}
							else
							{
								lDataFirmware.Add(this.dataFirmware[i]);
								lIndexerFirmware.Add(indexerFirmware[i, 0]);
							}
						}
						else
						{
							lDataFirmware.Add(this.dataFirmware[i]);
							lIndexerFirmware.Add(indexerFirmware[i, 0]);
						}
					}
				}
			}
			catch (Exception ex)
			{
				if (!(ex is ObjectDisposedException))
				{
					Logger.Error(ex, Logger.ErrorLevel.Error, "");
				}
			}
		}

		/// <summary>
		/// Gathers rows greedily. Starting at a row in the window, it keeps appending while the
		/// current row's data ends where the next row starts and the total stays within size.
		/// </summary>
		private void ResizeArray(int size)
		{
			try
			{
				this.lDataFirmware.Clear();
				this.lIndexerFirmware.Clear();
				List<byte> list = new List<byte>();
				for (int i = 0; i < this.indexerFirmware.Length; i++)
				{
					if (this.indexerFirmware[i, 1] == 0u)
					{
						break;
					}
					if (this.indexerFirmware[i, 0] >= 32768u && this.indexerFirmware[i, 0] < 97792u)
					{
						list.Clear();
						uint start = this.indexerFirmware[i, 0];
						// With size 128 and rows 0x8000/64, 0x8040/64, 0x8080/64, 0x9000, rows 0
						// and 1 are joined. Row 2 is not contiguous with 0x9000, so the loop stops
						// at i = 2. A row that ends a run, or that would push the total past size,
						// is therefore not joined here.
						while (this.indexerFirmware[i, 0] + this.dataFirmware[i].Length == this.indexerFirmware[i + 1, 0] && list.Count + this.dataFirmware[i].Length <= size)
						{
							list.AddRange(this.dataFirmware[i]);
							i++;
						}
						if (list.Count == 0)
						{
							this.lDataFirmware.Add(this.dataFirmware[i]);
						}
						else
						{
							this.lDataFirmware.Add(list.ToArray());
							// Steps back one row so that the for loop's i++ lands on the row that
							// broke the run, and that row then starts the next block.
							i--;
						}
						this.lIndexerFirmware.Add(start);
					}
				}
			}
			catch (Exception ex)
			{
				if (!(ex is ObjectDisposedException))
				{
					Logger.Error(ex, Logger.ErrorLevel.Error, "");
				}
			}
		}

		private void deviceToolStripMenuItem_Click(object sender, EventArgs e)
		{
        }

		private void chEnablePrioridade_CheckedChanged(object sender, EventArgs e)
		{
		}

		private void btAddOpPrior_Click(object sender, EventArgs e)
		{
		}

		private void btRemoveOpPrior_Click(object sender, EventArgs e)
		{
		}

		private void btMoveUp_Click(object sender, EventArgs e)
		{
		}

		private void btMoveDown_Click(object sender, EventArgs e)
		{
		}

		private void txtOpPrior_TextChanged(object sender, EventArgs e)
		{
		}

		private void txtOpPrior_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
		}

		private void listOpPrior_KeyDown(object sender, KeyEventArgs e)
		{
		}

		/// <summary>
		/// Builds an 18-byte bitmap from the list entries. The first character maps through bytePos
		/// to a byte index and the second through bitPos to a bit. If a bit value above 7 comes up,
		/// bit 0 of the following byte is set instead. For example, byte 4 with bit 3 makes byte 4
		/// hold 8. Entries whose characters are not in both maps are skipped.
		/// </summary>
		private byte[] GetRegisteredAreaCode()
		{
			byte[] result = new byte[18];
			int i;
			for (i = 0; i < result.Length; i++)
			{
				result[i] = 0;
			}
			foreach (object current in this.lstArea9Dig.Items)
			{
				if (this.bytePos.Any(t => t.Key == current.ToString()[0]) && this.bitPos.Any(t => t.Key == current.ToString()[1]))
				{
					ushort byteIndex = this.bytePos.Where(t => t.Key == current.ToString()[0]).ToList()[0].Value;
					ushort bit = this.bitPos.Where(t => t.Key == current.ToString()[1]).ToList()[0].Value;
					if (bit > 7)
					{
						result[byteIndex + 1] |= 1;
					}
					else
					{
						result[byteIndex] = (byte)(result[byteIndex] | 1 << bit);
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Rebuilds the list from the bitmap. Even bytes map each set bit back through bytePos and
		/// bitPos, and any nonzero odd byte adds its preceding byte's code followed by '9'. Every
		/// set bit needs matching entries in both maps. All list changes go through Invoke, so the
		/// method can be called from a thread other than the UI thread.
		/// </summary>
		private void SetRegisteredAreaCode(byte[] array)
		{
			if (array.Length < 18)
			{
				return;
			}
			base.Invoke(new MethodInvoker(delegate
			{
				this.lstArea9Dig.Items.Clear();
			}));
			for (int index = 0; index < array.Length; index++)
			{
				if (index % 2 == 0)
				{
					byte b = array[index];
					int bit;
					for (bit = 0; bit < 8; bit++)
					{
						if ((b & 1 << bit) != 0)
						{
							string ddd = this.bytePos.Where(t => t.Value == index).ToList()[0].Key.ToString();
							ddd += this.bitPos.Where(t => t.Value == bit).ToList()[0].Key.ToString();
							base.Invoke(new MethodInvoker(delegate
							{
								this.lstArea9Dig.Items.Add(ddd);
							}));
						}
					}
				}
				else if (array[index] != 0)
				{
					string ddd = this.bytePos.Where(t => t.Value == index - 1).ToList()[0].Key.ToString();
					ddd += '9';
					base.Invoke(new MethodInvoker(delegate
					{
						this.lstArea9Dig.Items.Add(ddd);
					}));
				}
			}
            Invoke(new MethodInvoker(delegate
            {
                lstArea9Dig.Sorted = true;
            }));
		}

		private void button1_Click_1(object sender, EventArgs e)
		{
			this.txtEnviado.Text = "";
		}

		private void button2_Click_1(object sender, EventArgs e)
		{
			this.txtRecebido.Text = "";
		}

		/// <summary>
		/// Returns null when either field is empty, when the address is not a 16-bit hex value,
		/// when any token is not a byte in the chosen base, or when there are more than 128 bytes.
		/// </summary>
		private byte[] GetDataToSendFPGA()
		{
			char[] separator = new char[]
			{
				';',
				':',
				' ',
				'-',
				'/'
			};
			if (!(this.txtAddressSendFPGA.Text != "") || !(this.txtDataToWriteFPGA.Text != ""))
			{
				return null;
			}
			short address;
			try
			{
				address = Convert.ToInt16(this.txtAddressSendFPGA.Text, 16);
			}
			catch (Exception)
			{
				return null;
			}
			string[] array = this.txtDataToWriteFPGA.Text.Split(separator);
			List<byte> list = new List<byte>();
			foreach (string text in array)
			{
				if (text != "")
				{
					try
					{
						list.Add(Convert.ToByte(text, this.rdFPGAHexaFormat.Checked ? 16 : 10));
					}
					catch (Exception)
					{
						return null;
					}
				}
			}
			if (list.Count > 128)
			{
				return null;
			}
			// The 131-byte frame holds the count, then the address high and low bytes, then the
			// data, with the rest left zero. Address 1A2 with hex data "01 FF" gives 02 01 A2 01
			// FF 00 and so on.
			byte[] frame = new byte[131];
			frame[0] = (byte)list.Count;
			frame[1] = (byte)((address & 65280) >> 8);
			frame[2] = (byte)(address & 255);
			Array.ConstrainedCopy(list.ToArray(), 0, frame, 3, list.Count);
			return frame;
		}

		private byte[] GetDataToReadFPGA()
		{
			// Returns a 3-byte request made of the count (0 to 255, read as decimal) and the low
			// 16 bits of the hex address, high byte first. It returns null when a field is empty
			// or cannot be parsed.
			if (!(this.txtReadAddressFPGA.Text != "") || !(this.txtQtdReadFPGA.Text != ""))
			{
				return null;
			}
			int address;
			byte count;
			try
			{
				address = Convert.ToInt32(this.txtReadAddressFPGA.Text, 16);
				count = Convert.ToByte(this.txtQtdReadFPGA.Text);
			}
			catch (Exception)
			{
				return null;
			}
			return new byte[]
			{
				count,
				(byte)((address & 65280) >> 8),
				(byte)(address & 255)
			};
		}

		/// <summary>
		/// Expects the reply to hold the count, the address high and low bytes, and then at least
		/// that many data bytes. It shows one line such as "Readed 2 bytes from 01a2 - 0A FF", with
		/// the address in lowercase and the data in uppercase.
		/// </summary>
		private void SetDataReadedFromFPGA(IEnumerable<byte> bt)
		{
			base.Invoke(new MethodInvoker(delegate
			{
				this.txtDataReadedFromFPGA.Text = "";
			}));
			List<byte> list = bt.ToList<byte>();
			string str = "";
			byte b = list[0];
			str += DateTime.Now.ToString("T");
			str += "  ";
			str += string.Format("Readed {0} bytes from {1}{2} - ", b, Convert.ToString(list[1], 16).PadLeft(2, '0'), Convert.ToString(list[2], 16).PadLeft(2, '0'));
			byte[] array = new byte[b];
			Array.ConstrainedCopy(list.ToArray(), 3, array, 0, array.Length);
			for (int i = 0; i < array.Length; i++)
			{
				str = str + Convert.ToString(array[i], 16).PadLeft(2, '0').ToUpperInvariant() + " ";
			}
			base.Invoke(new MethodInvoker(delegate
			{
				this.txtDataReadedFromFPGA.Text += str;
				this.txtDataReadedFromFPGA.Text += "\r\n";
			}));
		}

		private void btSendFPGA_Click(object sender, EventArgs e)
		{
			byte[] dataToSendFPGA = this.GetDataToSendFPGA();
			// A null frame means the input was invalid, and nothing is sent.
			if (dataToSendFPGA != null)
			{
				this.SendDataProtected(this._ipToConnect, MCRequestCommands.ISR_WRITE_TO_FLASH_FROM_SHARED_MEM, dataToSendFPGA.ToList());
			}
		}

		private void btReadFPGA_Click(object sender, EventArgs e)
		{
			byte[] dataToReadFPGA = this.GetDataToReadFPGA();
			if (dataToReadFPGA != null)
			{
				this.SendDataProtected(this._ipToConnect, MCRequestCommands.ISR_READ_FROM_FLASH_TO_SHARED_MEM, dataToReadFPGA.ToList());
			}
		}

		/// <summary>
		/// Disposes the designer components only when called with disposing true, then lets Form
		/// release its own resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
