/*
 * Moves data between the board and this form and runs the GSM firmware update.
 * writeFormDataMinCtrl and writeConfigContentFromBoardToForm decode raw board bytes into controls
 * by fixed offsets, and setInfo fills the same kind of controls from an ordered string array.
 * ConvertToArray and ConvertToString turn digit strings into F-padded hex bytes and back. For
 * firmware, reorganiza_firmware merges the chunks in dadosFirmware/indexerFirmware into
 * nBytesFirmware/nIndexFirmware, which SendFirmwareData then writes, so it must run first. The I2C
 * senders set _iicReceiverStruct.ExpectedData before SendDataDiag, block in Wait, and the checks
 * read the reply from retRead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using Lanrorel.ProtocolControl;
using Lanrorel.ProtocolControl.M3C;
using Lanrorel.Utils;
using static Lanrorel.ProtocolControl.M3C.I2CDataStructs;
using Lanrorel.ProtocolControl.M5C_FXS;


namespace Lanrorel
{
	public partial class frmInterface : Form
	{
		/// <summary>
		///Rotina para escrever no formulário o conteudo do  campo CONF da placa
		/// </summary>
		/// <param name="dataConfig"></param>
		private void writeFormDataMinCtrl(byte[] dataConfig)
		{
			// The catch only rethrows, so any exception, such as a null array, reaches the caller
			// unchanged.
			try
			{
				// The highest offset read is 13, so 14 bytes is the smallest array that can be
				// decoded; a shorter array leaves the form untouched.
				if (dataConfig.Length >= 14)
				{
					// Decoding starts at offset 2; bytes 0 and 1 are never read here.
					int i = 2;

					//SIM 1
					this.txtExpireSIM1.Text = Convert.ToString((dataConfig[i] & 0x1f));
					if ((dataConfig[i] & 0xe0) == 0x00)
						this.rbExpireValSIM1.Checked = true;
					else
						this.rbExpireDateSIM1.Checked = true;
					i++;

					//SIM 2
					this.txtExpireSIM2.Text = Convert.ToString((dataConfig[i] & 0x1f));
					if ((dataConfig[i] & 0xe0) == 0x00)
						this.rbExpireValSIM2.Checked = true;
					else
						this.rbExpireDateSIM2.Checked = true;
					i++;

					//Minutos limites
					byte[] dataByteArray = new byte[4];
					int z;
					Array.ConstrainedCopy(dataConfig, i, dataByteArray, 0, dataByteArray.Length);
					// The four bytes arrive most significant first, and reversing them lets
					// BitConverter on a little-endian host read them in that order. For example,
					// 00 00 0E 10 gives 3600.
					Array.Reverse(dataByteArray);
					z = BitConverter.ToInt32(dataByteArray, 0);
					// Integer division truncates, so 3600 shows 60 and 3659 also shows 60.
					z = z / 60;
					this.txtLimitMinSIM1.Text = Convert.ToString(z);
					i += 4;
					// The tolerance is one unsigned byte at offset 8, right after the four limit
					// bytes.
					this.txtToleranceMinSIM1.Text = Convert.ToString(dataConfig[i]);
					i++;

					//SIM 2
					dataByteArray = new byte[4];
					Array.ConstrainedCopy(dataConfig, i, dataByteArray, 0, dataByteArray.Length);
					Array.Reverse(dataByteArray);
					z = BitConverter.ToInt32(dataByteArray, 0);
					z = z / 60;
					this.txtLimitMinSIM2.Text = Convert.ToString(z);
					i += 4;
					// For SIM 2 the limit uses offsets 9 to 12 and the tolerance offset 13.
					this.txtToleranceMinSIM2.Text = Convert.ToString(dataConfig[i]);
					i++;
				}
			}
			catch (Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// Rotina para escrever no formulário o conteudo do campo de configuração da placa GSM/FXS
		/// </summary>
		/// <param name="bytes"></param>
		private void writeConfigContentFromBoardToForm(byte[] bytes)
		{
			try
			{
				// The highest index read is arrayAux[31], which is bytes[33], hence the 34-byte
				// minimum.
				if (bytes == null || bytes.Length < 34) return;
				// Dropping the first two bytes means arrayAux[k] is bytes[k + 2], so every offset
				// below is shifted by two from the raw data.
				byte[] arrayAux = new byte[bytes.Length - 2];
				Array.Copy(bytes, 2, arrayAux, 0, arrayAux.Length);

				// arrayAux[1] holds the eight feature flags; arrayAux[0] is not read.
				this.writeCheckBoxContentConfigFromBoardOnForm(arrayAux[1]);
				// The value is shown as two digits, and 255 is treated as unset and replaced
				// by a default.
				this.txtDigiLocal.Text = ((arrayAux[2] != 255) ? Convert.ToString(arrayAux[2]).PadLeft(2, '0') : "09");
				this.DigitosDDD.Text = ((arrayAux[3] != 255) ? Convert.ToString(arrayAux[3]).PadLeft(2, '0') : "14");
				// 255 is folded into 0, so an unset value selects SIM 1; any other nonzero value
				// selects SIM 2.
				if (arrayAux[4] == 255) arrayAux[4] = 0x00;
				this.rdOPSim1.Checked = (arrayAux[4] == 0x00);
				this.rdOPSim2.Checked = !(arrayAux[4] == 0x00);
				for (var counter = 5; counter < 14; counter++)
					if (arrayAux[counter] > 9) arrayAux[counter] = 0;
				// The byte is printed in base 16, so 0x11 shows as "11" rather than "17".
				this.CodigoLocal.Text = (arrayAux[14] != 255) ? Convert.ToString(arrayAux[14], 16).PadLeft(2, '0') : "51";
				// Setting Value outside the track bar's range throws; the catch then logs it, and
				// every control after this one keeps its old content.
				this.trackTx.Value = (arrayAux[15] == 255) ? 4 : arrayAux[15];
				this.txtTx.Text = Convert.ToString(arrayAux[15]);
				this.trackRx.Value = (arrayAux[16] == 255) ? 4 : arrayAux[16];
				this.txtRx.Text = Convert.ToString(arrayAux[16]);
				this.cbSim1.SelectedIndex = IndexOfOP(arrayAux[17]);
				this.cbSim2.SelectedIndex = IndexOfOP(arrayAux[18]);
				this.mskSIM1.Text = (arrayAux[19] != 255) ? Convert.ToString(arrayAux[19], 16).PadLeft(2, '0') : "00";
				this.mskSIM2.Text = (arrayAux[20] != 255) ? Convert.ToString(arrayAux[20], 16).PadLeft(2, '0') : "00";
				this.tempoMaxEntrante.Text = (arrayAux[21] != 255) ? Convert.ToString(arrayAux[21]).PadLeft(2, '0') : "00";
				this.tempoMaxSainte.Text = (arrayAux[22] != 255) ? Convert.ToString(arrayAux[22]).PadLeft(2, '0') : "00";
				// 255 selects entry 6; any other value is used directly as the combo index.
				this.cbBanda1.SelectedIndex = (arrayAux[23] == 255) ? 6 : arrayAux[23];
				this.cbBanda2.SelectedIndex = (arrayAux[24] == 255) ? 6 : arrayAux[24];
				// Only bit 0 of byte 25 is used; bytes 26 and 27 are not read.
				this.chCallBackAll.Checked = (arrayAux[25] & 0x01) != 0;

				string varLeitura = "";
				// Each byte is turned into two hex digits, so 0x05 adds "05", as the send packs
				// them. Only two 0xFF bytes together count as empty.
				varLeitura += Convert.ToString(arrayAux[28], 16).PadLeft(2, '0');
				varLeitura += Convert.ToString(arrayAux[29], 16).PadLeft(2, '0');
				if (varLeitura != "ffff")
					this.txtPIN1.Text = varLeitura;

				varLeitura = "";
				varLeitura += Convert.ToString(arrayAux[30], 16).PadLeft(2, '0');
				varLeitura += Convert.ToString(arrayAux[31], 16).PadLeft(2, '0');
				if (varLeitura != "ffff")
					this.txtPIN2.Text = varLeitura;
			}
			catch (Exception e)
			{
				Logger.Error(e);
			}
		}

		/// <summary>
		/// Reads 28 strings (indices 0 to 27) in a fixed order, one per control. A short array or a
		/// value that does not convert jumps to the catch. The controls set before the failure keep
		/// their new values, and the message line reports the bad format.
		/// </summary>
		private void setInfo(string[] dados)
		{
			try
			{

				int i = 0;

				// The first element is a decimal byte whose bits drive the eight flag check boxes.
				writeCheckBoxContentConfigFromBoardOnForm(Convert.ToByte(dados[i]));
				rdOPSim1.Checked = Convert.ToBoolean(dados[++i]);
				mskSIM1.Text = dados[++i];
				cbSim1.SelectedIndex = Convert.ToInt32(dados[++i]);
				txtPIN1.Text = dados[++i];
				rdOPSim2.Checked = Convert.ToBoolean(dados[++i]);
				mskSIM2.Text = dados[++i];
				cbSim2.SelectedIndex = Convert.ToInt32(dados[++i]);
				txtPIN2.Text = dados[++i];
				cbBanda1.SelectedIndex = Convert.ToInt32(dados[++i]);
				cbBanda2.SelectedIndex = Convert.ToInt32(dados[++i]);
				trackTx.Value = Convert.ToInt32(dados[++i]);
				// Setting Value from code does not raise Scroll, so the handler is called directly
				// to bring the rest of the form in line with the new value.
				trackTx_Scroll(new Object(), new EventArgs());
				trackRx.Value = Convert.ToInt32(dados[++i]);
				trackRx_Scroll(new Object(), new EventArgs());
				chDigitos.Checked = Convert.ToBoolean(dados[++i]);
				chCallBackAll.Checked = Convert.ToBoolean(dados[++i]);
				cbPermissao.SelectedIndex = Convert.ToInt32(dados[++i]);
				cbIni1.SelectedIndex = Convert.ToInt32(dados[++i]);
				cbIni2.SelectedIndex = Convert.ToInt32(dados[++i]);
				cbIni3.SelectedIndex = Convert.ToInt32(dados[++i]);
				cbIni4.SelectedIndex = Convert.ToInt32(dados[++i]);
				cbIni5.SelectedIndex = Convert.ToInt32(dados[++i]);
				cbIni6.SelectedIndex = Convert.ToInt32(dados[++i]);
				cbIni7.SelectedIndex = Convert.ToInt32(dados[++i]);
				cbIni8.SelectedIndex = Convert.ToInt32(dados[++i]);
				cbIni9.SelectedIndex = Convert.ToInt32(dados[++i]);
				CodigoLocal.Text = dados[++i];
				tempoMaxEntrante.Text = dados[++i];
				tempoMaxSainte.Text = dados[++i];
			}
			catch (Exception e)
			{
				Logger.Error(e);
				mensagemTexto.Text = "Arquivo fora do formato esperado";
			}
		}

		/// <summary>
		/// Each of the eight bits maps to one check box, from 0x01 to 0x80; for example 0x05 checks
		/// only chCallBack and chBloqueioID.
		/// </summary>
		private void writeCheckBoxContentConfigFromBoardOnForm(byte entrada)
		{
			chCallBack.Checked = (entrada & 0x01) != 0;
			chFidelizador.Checked = (entrada & 0x02) != 0;
			chBloqueioID.Checked = (entrada & 0x04) != 0;
			chWhitelist.Checked = (entrada & 0x08) != 0;
			chBloqueioEntrante.Checked = (entrada & 0x10) != 0;
			chUnableChannel.Checked = (entrada & 0x20) != 0;
			chEnablePrior.Checked = (entrada & 0x40) != 0;
			chenableMinuteCtrl.Checked = (entrada & 0x80) != 0;
		}

		private void trocarOperadora()
		{
		}


		/// <summary>
		/// Transforma uma string em um numero hexadecimal organizado em uma array de bytes
		/// </summary>
		/// <param name="str"></param>
		/// <param name="length"></param>
		/// <returns></returns>
		private static byte[] ConvertToArray(string str, int length = 8)
		{
			byte[] arr = new byte[length];
			string instring = "";
			// The string is padded with 'F' to two hex digits per byte, and each pair is then
			// parsed. For example, "1234" with length 8 gives 12 34 FF FF FF FF FF FF. An odd
			// "123" gives 12 3F FF..., and any text past length * 2 characters is ignored. A
			// non-hex character throws FormatException.
			instring = str.PadRight(length * 2, 'F');
			for (int j = 0; j < length; j++)
			{
				string part = instring.Substring(j * 2, 2);
				arr[j] = Convert.ToByte(part, 16);
			}

			return arr;
		}

		private static string ConvertToString(IEnumerable<byte> arr, char remove = 'F')
		{
			// Each byte is turned into two hex digits, and the text is cut at the first 'F',
			// which reverses the padding added by ConvertToArray.
			string digits = arr.Aggregate("", (accumulate, cont) => accumulate + Convert.ToString(cont, 16).PadLeft(2, '0'));
			// Convert.ToString with base 16 yields lowercase, so the text is raised to match the
			// uppercase 'F' searched for next.
			digits = digits.ToUpperInvariant();
			// For example, bytes 12 3F FF give "123FFF", the first 'F' is at 3, and the result is
			// "123". A real F digit inside the number would cut it short in the same way.
			int index = digits.IndexOf(remove);

			if (index != -1) digits = digits.Remove(index);

			return digits;
		}

		/// <summary>
		/// Counts the items of both lists together and writes "Lista Vazia" for zero, the singular
		/// text for one and the plural for more into both labels.
		/// </summary>
		private void atualizaLista()
		{
			int total = lstCallback.Items.Count + lstBlacklist.Items.Count;
			label18.Text = total == 0 ? "Lista Vazia" : total == 1 ? total + " numero na lista" : total + " numeros na lista";
			label21.Text = label18.Text;
		}

		/// <summary>
		/// Verifica se o numeor repassado já esta presente em uma das listas
		/// </summary>
		/// <param name="str"></param>
		/// <returns></returns>
		private bool validaNum(string str)
		{
			// True only when the string is in neither list, so a number is accepted once across
			// both lists.
			return (!lstCallback.Items.Contains(str) && !lstBlacklist.Items.Contains(str));
		}

		/// <summary>
		/// Atualiza o conteudo dos labels na interface de acordo com a iformação de SIM presentes na placa
		/// </summary>
		/// <param name="operatorBytes"></param>
		private void UpdateChannelInfo(List<byte> operatorBytes)
		{
			// The empty catch swallows every error, so a failure, for example if _channelsGSM has
			// fewer than 30 entries, silently stops the update partway.
			try
			{
				Dictionary<byte, string> operatorNames = new Dictionary<byte, string>
					{
						{0x29, "Tim"},
						{0x0F, "Vivo"},
						{0x15, "Claro"},
						{0x1F, "Oi"},
						{0x0E, "Brasil Tel."},
						{0x17, "CTBC"},
						{0x4d, "Nextel"},
						{0xff, "Sem SIM-Card"}
					};


				// Only the even positions 0, 2, ..., 58 are read, giving 30 channels (channel
				// i/2). The odd bytes are ignored, and fewer than 60 bytes changes nothing.
				if (operatorBytes.Count >= 60)
				{
					for (int i = 0; i < 60; i += 2)
					{
						byte opbyte = operatorBytes[i];
						this._channelsGSM[i / 2].OP_BYTE = opbyte;
						// A zero byte is stored in OP_BYTE but leaves the channel's previous
						// OP_STR as it was.
						if (opbyte == 0) continue;

						// A byte that is not in the table is shown as its decimal value, so 0x20
						// shows " [32]".
						string nameOp = operatorNames.ContainsKey(opbyte) ? operatorNames[opbyte] : Convert.ToString(opbyte);
						this._channelsGSM[i / 2].OP_STR = String.Format(" [{0}]", nameOp);
					}
					// The tooltips are rebuilt once, after every channel has been updated.
					initToolTip();
				}

			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Reorganiza o array de bytes que armazena os dados do firmware, 
		/// a informação anterior foi armazenada preservando os 128bytes do firmware
		/// </summary>
		private void reorganiza_firmware()
		{
			// Both output lists are rebuilt from scratch on each call, and entry n of
			// nIndexFirmware is the address of block n of nBytesFirmware.
			nBytesFirmware.Clear();
			nIndexFirmware.Clear();
			for (int index = 0; index < 2048; index++)
			{
				var comp2 = indexerFirmware[index + 1, 0];
				var tamcomp2 = indexerFirmware[index + 1, 1];

				var comp1 = indexerFirmware[index, 0];
				var tamcomp1 = indexerFirmware[index, 1];

				// The first null chunk ends the scan, so the chunks are expected to be packed from
				// index 0.
				if (dadosFirmware[index] == null) return;

				// Verifica se está na última posição, aquela que contém o enderço 0000 ou de até 
				if (dadosFirmware[index + 1] == null)
				{
					nIndexFirmware.Add(comp1);
					nBytesFirmware.Add(dadosFirmware[index]);
					return;
				}
				//Primeira parte da comparação, o index da próxima parte não é igual a diferença entre a atual e o tamanho anterior
				//segunda parte da comparação, tamanho mais o index não pode ultrapassar 64bytes, limitação do controlador

				if (comp2 - tamcomp1 != comp1 || tamcomp1 + tamcomp2 > 64)
				{
					// Blocks shorter than 4 bytes are filled up to 4 with 0xFF, so 2 bytes AB CD
					// are sent as AB CD FF FF. Merged blocks and the final chunk are not padded.
					if (dadosFirmware[index].Length < 4)
					{
						var list = new List<byte>();
						list.AddRange(dadosFirmware[index]);
						var padding = new byte[4 - dadosFirmware[index].Length];
						for (int w = 0; w < padding.Length; w++) padding[w] = 0xff;

						list.AddRange(padding);
						nBytesFirmware.Add(list.ToArray());
					}
					else
					{
						nBytesFirmware.Add(dadosFirmware[index]);
					}
					nIndexFirmware.Add(comp1);
				}
				else
				{
					var lst = new List<byte>();
					lst.AddRange(dadosFirmware[index]);
					lst.AddRange(dadosFirmware[index + 1]);
					nBytesFirmware.Add(lst.ToArray());
					nIndexFirmware.Add(comp1);
					// Together with the loop's own increment, this skips the chunk that was just
					// merged in.
					index++;
				}
			}
		}

		/// <summary>
		/// Runs only when a GSM board index is set and the device answers. It writes the bootloader
		/// value to the bootloader address, then calls Wait(3) without checking its result.
		/// </summary>
		private void SendEntryBootloaderGSM()
		{
			if (_m3cGSM.Index != 0 && ServiceConnected && DeviceActive(_ipToConnect))
			{
				var writeCommand = new I2CWritePacket(_m3cGSM.Index, GSMConstants.Adresses.BootLoader);
				writeCommand.AppendData(GSMConstants.DefaultMemory.BootLoader);
				SendDataDiag(_ipToConnect, Driver.Enumeradores.MCRequestCommands.BIPBIPWriteI2C, writeCommand);
				Wait(3);
			}
		}

		/// <summary>
		/// Same as the GSM entry, but it addresses the FXS slave and fills the packet out to 64
		/// bytes before sending.
		/// </summary>
		private void SendEntryBootloaderFXS()
		{
			if (_firmwareFXS.UnsignedSlaveAddress != 0 && ServiceConnected && DeviceActive(_ipToConnect))
			{
				var writeCommand = new I2CWritePacket(_firmwareFXS.UnsignedSlaveAddress, FXSConstats.BootLoader);
				writeCommand.AppendData(GSMConstants.DefaultMemory.BootLoader);
				writeCommand.FillArray(64);
				SendDataDiag(_ipToConnect, Driver.Enumeradores.MCRequestCommands.BIPBIPWriteI2C, writeCommand);
				Wait(3);
			}
		}

		/// <summary>
		/// Sends the exit-boot command through the read request without waiting for a reply; the
		/// caller waits on its own.
		/// </summary>
		private void SendCommandExitBootloaderGSM()
		{
			if (_m3cGSM.Index != 0 && ServiceConnected && DeviceActive(_ipToConnect))
			{
				var commandExitBootloader = new I2CCommandPacket(_m3cGSM.Index, GSMConstants.Commands.ExitBoot);

				SendDataDiag(_ipToConnect, Driver.Enumeradores.MCRequestCommands.BIPBIPReadI2C, commandExitBootloader);
			}
		}

		private void SendCommandExitBootloaderFXS(byte address)
		{
			if (address != 0x00 && ServiceConnected && DeviceActive(_ipToConnect))
			{
				var commandExitBootloader = new I2CCommandPacket(address, GSMConstants.Commands.ExitBoot);

				SendDataDiag(_ipToConnect, Driver.Enumeradores.MCRequestCommands.BIPBIPReadI2C, commandExitBootloader);
			}
		}

		/// <summary>
		/// ExpectedData is set before sending, so the reply can be matched when it comes in. Only
		/// two results are possible: WAITTIMEOUT when Wait fails, otherwise SUCCESS.
		/// </summary>
		private Returns SendEraseFirmwareCommand(byte address)
		{
			var commandErase = new I2CCommandPacket(address, GSMConstants.Commands.EraseFirmware);

			_iicReceiverStruct.ExpectedData = GSMConstants.Retornos.EraseFirmware;
			SendDataDiag(_ipToConnect, Driver.Enumeradores.MCRequestCommands.BIPBIPReadI2C, commandErase);

			if (!Wait(3)) return Returns.WAITTIMEOUT;

			return Returns.SUCCESS;
		}

		private Returns SendFirmwareData(byte adress)
		{
			try
			{
				// Block counter goes to address counter, so the two lists must have the same
				// length and order, as reorganiza_firmware builds them.
				var blocks = nBytesFirmware.ToArray();
				var addresses = nIndexFirmware.ToArray();
				for (int counter = 0; counter < addresses.Length; counter++)
				{
					if (!DeviceActive(_ipToConnect)) return Returns.DISCONNECTED;

					var commandWriteFirmware = new I2CWritePacket(adress, addresses[counter]);
					commandWriteFirmware.AppendData(blocks[counter]);

					//Deverá receber 21 11 de confirmação
					_iicReceiverStruct.ExpectedData = GSMConstants.Retornos.WriteFirmware;
					SendDataDiag(_ipToConnect, Driver.Enumeradores.MCRequestCommands.BIPBIPWriteI2C, commandWriteFirmware);
					// The first block whose confirmation does not arrive aborts the whole write
					// without a retry. ResetAdvance below then does not run.
					if (!Wait(4)) return Returns.WAITTIMEOUT;
					SetProgressBarAdvance(counter * 2);
				}

				ResetAdvance();
				return Returns.SUCCESS;
			}
			catch (Exception ex)
			{
				Logger.Error(ex);
				return Returns.EXCEPTION;
			}
		}

		private Returns verifyErase()
		{
			try
			{
				// One 0x40-byte sample is read every 0x400 bytes between the start and end
				// addresses, not the whole region.
				for (ushort i = GSMConstants.Adresses.EnderecoInicial; i <= GSMConstants.Adresses.EnderecoFinal; i += 0x400)
				{
					if (!DeviceActive(_ipToConnect)) return Returns.DISCONNECTED;

					var commandRead = new I2CReadPacket(_m3cGSM.Index,i, 0x40);
					//Deverá receber 09 11 XX XX XX YY YY YY
					//  Vai da 09 até XX XX XX = endereço  YY YY YY = Posição 
					_iicReceiverStruct.ExpectedData = GSMConstants.Retornos.RetLFirmware;
					SendDataDiag(_ipToConnect, Driver.Enumeradores.MCRequestCommands.BIPBIPReadI2C, commandRead);
					ClearData();
					if (!Wait(3)) return Returns.WAITTIMEOUT;

					//confere se a região lida esta sendo retornada com 0xFF
					for (int l = 2; l < retRead.Length; l++)
						if (retRead[l] != 0xff && retRead[l] != 0x80) return Returns.VERIFYERROR;

					SetProgressBarAdvance(i);
					// CanProcced is cleared after each reply is used, so the next Wait waits for a
					// fresh answer.
					_iicReceiverStruct.CanProcced = false;
				}

				return Returns.SUCCESS;
			}
			catch (Exception ex)
			{
				Logger.Error(ex);
				return Returns.EXCEPTION;
			}
		}

		private Returns verifyWrite()
		{
			int counter = 0;
			try
			{
				for (counter = 0; counter < dadosFirmware.Length; counter++)
				{
					if (!DeviceActive(_ipToConnect)) return Returns.DISCONNECTED;

					if (dadosFirmware[counter] == null) break;

					var address = indexerFirmware[counter, 0];
					// Each chunk is read back at its own address with its original length, not as
					// the merged blocks that were sent.
					var bytesToRead = (byte)(indexerFirmware[counter, 1]);

					//nos casos que o endereço é 0, não foi realmnete escrito nada na m3c então eles são ignorados
					if (address < GSMConstants.Adresses.EnderecoInicial) continue;

					var commandRead = new I2CReadPacket(_m3cGSM.Index, address, bytesToRead);

					_iicReceiverStruct.ExpectedData = GSMConstants.Retornos.RetLFirmware;
					SendDataDiag(_ipToConnect, Driver.Enumeradores.MCRequestCommands.BIPBIPReadI2C, commandRead);

					if (!Wait(3)) return Returns.WAITTIMEOUT;

					var receivedData = new byte[bytesToRead];
					// Here the payload is taken from offset 3 of retRead, one byte later than the
					// erase check reads it.
					Array.ConstrainedCopy(retRead, 3, receivedData, 0, receivedData.Length);
					for (int index = 0; index < receivedData.Length; index++)
					{
						if (receivedData[index] != dadosFirmware[counter][index])
						{
							return Returns.VERIFYERROR;
						}
					}
					_iicReceiverStruct.CanProcced = false;
				}

				return Returns.SUCCESS;
			}
			catch (Exception ex)
			{
				Logger.Error(ex);
				return Returns.EXCEPTION;
			}
		}

		public Status UpdateFirmwareGSM()
		{
			var status = new Status();
			// ret keeps the last step result so that the retry-limit status below can report it.
			var ret = default(Returns);
			var numberTrys = 0;

			var previousstep = FirmwareStep.NONE;
			var lastStep = FirmwareStep.NONE;
			var newStep = FirmwareStep.ERASEDEV;

			try
			{
				// Each pass runs one step. Steps that succeed reset numberTrys, and a pass that
				// only advances does not, so the counter also grows across the wait steps.
				while (numberTrys < 3 && ServiceConnected && DeviceActive(_ipToConnect))
				{
					numberTrys++;
					//verifica se a matriz esta executando um passo repetidamente
					if (lastStep != newStep)
					{
						previousstep = lastStep;
						lastStep = newStep;
						// ENDERROR keeps the action of the step that failed.
						if (newStep != FirmwareStep.ENDERROR) status.Action = newStep;
					}
					else
					{
						//se está saso será iniciado o comando de saida válido
						if (previousstep == lastStep && lastStep == newStep)
							lastStep = FirmwareStep.ENDSUCCESS;
					}

					switch (lastStep)
					{
						case FirmwareStep.ERASEDEV:
							ret = SendEraseFirmwareCommand(_m3cGSM.Index);
							if (ret == Returns.SUCCESS)
							{
								newStep = FirmwareStep.WAITPROCESSERASEDEV;
								numberTrys = 0;
							}
							else if (ret != Returns.WAITTIMEOUT)
							{
								status.Action = lastStep;
								status.Returns = ret;
								newStep = FirmwareStep.ENDERROR;
							}
							break;
						case FirmwareStep.WAITPROCESSERASEDEV:
							// WAITPROCESSERASEDEV and WAITPROCESSWRITEDEV do no I/O; they only
							// move to the next step and still count a pass.
							newStep = FirmwareStep.WRITEDEV;
							break;
						case FirmwareStep.WRITEDEV:
							ret = SendFirmwareData(_m3cGSM.Index);
							if (ret == Returns.SUCCESS)
							{
								numberTrys = 0;
								newStep = FirmwareStep.WAITPROCESSWRITEDEV;
							}
							else
							{
								status.Returns = ret;
								newStep = FirmwareStep.ENDERROR;
							}
							break;
						case FirmwareStep.WAITPROCESSWRITEDEV:
							newStep = FirmwareStep.CMDLEAVEBOOTLOADER;
							break;
						case FirmwareStep.CMDLEAVEBOOTLOADER:
							SendCommandExitBootloaderGSM();
							Thread.Sleep(1000);
							newStep = FirmwareStep.WAITPROCESSSTATUS;
							break;
						case FirmwareStep.WAITPROCESSSTATUS:
							ret = GetStatusGSM();
							if (ret == Returns.GOODVERSION)
							{
								numberTrys = 0;
								newStep = FirmwareStep.ENDSUCCESS;
							}
							else if (ret == Returns.BADVERSION)
							{
								newStep = FirmwareStep.CMDLEAVEBOOTLOADER;
							}
							else
							{
								newStep = FirmwareStep.ENDERROR;
								status.Returns = ret;
							}
							break;
						case FirmwareStep.ENDSUCCESS:
							status.Action = FirmwareStep.NONE;
							status.Returns = Returns.SUCCESS;
							status.Reason = "Processo de Atualização de firmware finalizado com sucesso";
							numberTrys = 0;
							break;
						case FirmwareStep.ENDERROR:
							return status;
						default:
							numberTrys = 0;
							break;
					}

					// The loop ends once the ENDSUCCESS case has filled in the status.
					if (lastStep == FirmwareStep.ENDSUCCESS) break;
				}

				// The loop stops once numberTrys reaches 3: the same step was tried three times.
				if (numberTrys >= 3)
				{
					status = new Status
						{
							Returns = ret,
							Action = lastStep,
							Reason = "Numero de tentativas estourado"
						};
				}
			}
			catch (Exception ex)
			{
				Logger.Error(ex);
				status = new Status
					{
						Returns = Returns.EXCEPTION,
						Action = FirmwareStep.NONE,
						Posistion = point.Posistion,
						Reason = ex.Message
					};
			}
			return status;
		}
	}
}
