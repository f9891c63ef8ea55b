/*
 * Tracks the channels and SIM providers of one device, identified by its IP, turning status bytes,
 * diagnostic text and I2C replies from the equipment into Channel updates, and queuing outgoing
 * I2C commands. Data comes in through ParseDataFromEquip or InformData/ProcessData: status lists
 * create or update channels by list index, and diagnostic lines start or end calls. Outgoing
 * packets build up in _dataToSend and are pulled one at a time through GetDataToSend, which paces
 * them. The auto-test runs as a chain: a status list switches it on when allowed, StartAutoTeste
 * asks each usable channel for its group, and the last group reply triggers CountProcess.
 */
namespace Lanrorel.ChannelControl
{
	using Lanrorel.Driver.Enumeradores;
	using Lanrorel.ProtocolControl;
	using Lanrorel.RecUtils;
	using Lanrorel.Utils;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.Linq;
	using System.Runtime.CompilerServices;
	using System.Text;

	public class ChannelMonitor
	{
		/// <summary>
		/// Configuration switch set from outside; every auto-test step checks it, while
		/// AutoTesteRunning records whether the test is currently on.
		/// </summary>
		public bool EnableAutoTeste;
		public bool AutoTesteRunning = false;
		private string ip_from_device = "";

		/// <summary>
		/// Start and stop instants passed to TimeCTRL; the stop falls on the following day, giving
		/// a window that runs from 21:00 to 04:00.
		/// </summary>
		private static DateTime xStartTime = new DateTime(0x7d0, 1, 1, 0x15, 0, 0);
		private static DateTime xStopTime = new DateTime(0x7d0, 1, 2, 4, 0, 0);
		public TimeCTRL timeCtrl = new TimeCTRL(xStartTime, xStopTime);
		/// <summary>
		/// Command codes placed in byte 1 of auto-test I2C payloads and matched against byte 1 of
		/// RetIICRead replies in ProcessData.
		/// </summary>
		public const byte SetStateAutoTeste = 60;
		public const byte SetNumCallAutoTeste = 0x3d;
		public const byte GetNumCallAutoTeste = 0x3e;
		public const byte GetGroupAutoTeste = 0x3f;
		/// <summary>
		/// Outstanding requests as (channel ID + 1, command code) pairs; ProcessData removes a pair
		/// when the matching reply arrives.
		/// </summary>
		private List<System.Tuple<int, int>> _waitingReceive = new List<System.Tuple<int, int>>();
		public List<Channel> Channels = new List<Channel>();
		private const double AmmountPerCalc = 0.3;
		private const double CorrectionFactor = 0.4285714285714286;
		/// <summary>
		/// FIFO of packets waiting to go to the equipment, drained only by GetDataToSend.
		/// </summary>
		private List<Data> _dataToSend = new List<Data>();
		/// <summary>
		/// Measures time since the last dequeued packet so GetDataToSend releases at most one
		/// packet per 100 ms.
		/// </summary>
		private Stopwatch _stopwatch = new Stopwatch();
		private List<Provider> Providers = new List<Provider>();
		/// <summary>
		/// Status bytes a channel must have for GetNumberCalls to count it.
		/// </summary>
		private readonly List<byte> eligibleStatuses = new List<byte> { StatusConstantes.Idle, StatusConstantes.Busy, StatusConstantes.CorpPlan, StatusConstantes.WaitingAnswer, StatusConstantes.InCall, StatusConstantes.ReqCallBack };

		public bool VerifyTime() { return timeCtrl.IsInWindow(); }

		public ChannelMonitor(string ip)
		{
			ip_from_device = ip;
		}

		#region Auxiliares

		#region Callbacks
		public event EventsAndDelegates.MonitorFinalizeCall FinalizeCall;
		/// <summary>
		/// Forwards a channel's finished call with this device's IP attached, so subscribers can
		/// tell which device it came from.
		/// </summary>
		private void ChOnFinalizeCall(int channel, Call call)
		{
			if (FinalizeCall != null)
			{
				FinalizeCall(ip_from_device, channel, call);
			}

		}
		#endregion
		#region Métodos Diagnóstico
		[Obsolete("Method will do nothing")]
		private void ListenProviders()
		{
			try
			{
				foreach (var provider in this.Providers)
				{
					// Occupation is busy channels over channels whose active SIM is this provider,
					// as a percentage; 3 busy of 4 gives 75.
					float channelCount = Channels.Count(t => t.ActiveSIM == provider.ID);
					float busyCount = Channels.Count(t => t.ActiveSIM == provider.ID && (t.Status == StatusConstantes.ChannelStatus.Ocupado || t.Status == StatusConstantes.ChannelStatus.ChamadaEntrante));
					provider.ActualOccupation = busyCount / channelCount * 100;
				}

				foreach (var provider in this.Providers)
				{
					if (provider.WaitingRelease) { continue; }
					// Falling below the limit restarts the timer, so only a provider that stays at
					// or over MaxOccupation for more than 30 s reaches the next branch.
					if (provider.ActualOccupation < provider.MaxOccupation)
					{
						provider.stopWatch.Reset();
					}
					else if (provider.stopWatch.ElapsedMilliseconds > 30000)
					{
						var GoodProvider = Providers.Where(prov => prov.ActualOccupation <= 10).ToList();
						var InactiveChannels = Channels.Where(channel => GoodProvider.Any(t => channel.ActiveSIM == t.ID) && channel.InactiveSIM == provider.ID && channel.Status == StatusConstantes.ChannelStatus.Livre).ToList();

						var count = InactiveChannels.Count;



					}
				}
			}
			catch (Exception exc)
			{
				Logger.Error(exc, Logger.ErrorLevel.CRITICAL, "");
			}
		}

		/// <summary>
		/// Cuts the bytes at the first zero, keeps only printable ASCII (0x20 to 0x7E) plus LF and
		/// CR, then decodes and trims. For example, "AB", 0, "C" gives "AB". Null input, or any
		/// exception, returns an empty string.
		/// </summary>
		private static string GetString(IEnumerable<byte> array)
		{
			try
			{
				if (array != null)
				{
					var bytes = array.ToList();
					int index = bytes.FindIndex(t => t == 0);
					byte[] newBytes = new byte[bytes.Count];
					if (index != -1)
					{
						newBytes = new byte[index];
					}
					Array.ConstrainedCopy(bytes.ToArray(), 0, newBytes, 0, newBytes.Length);
					var list = newBytes.ToList().Where(t => (t > 0x1f && t < 0x7f) || t == 10 || t == 13).ToList();
					var str = Encoding.UTF8.GetString(list.ToArray());
					str = str.Trim();

					return str;
				}
				return "";
			}
			catch (Exception)
			{
				return "";
			}
		}
		/// <summary>
		/// Tokenises one diagnostic line and collects tags into a table, then either reports a
		/// hangup or starts a new call on the channel named by the GSM tag. Any exception ends the
		/// call silently.
		/// </summary>
		public void InformDiag(string mess)
		{
			try
			{

				var str = mess.ToUpperInvariant();
				// NUL, CR and LF become spaces so that the split below treats them as separators;
				// empty tokens are dropped.
				str = str.Replace('\0', ' ').Replace('\r', ' ').Replace('\n', ' ');
				var hash = new Hashtable();
				var parse = new List<string>();
				var lists = str.Split(new char[] { ' ' });
				foreach (var n in lists)
				{
					if (n != "")
					{
						parse.Add(n.Trim());
					}
				}
				// Each branch sets i to the number of tokens it consumed: 2 when the tag's value
				// is the next token, 1 otherwise. Tokens that match no branch are consumed one at
				// a time and ignored.
				while (parse.Count > 0)
				{
					var TAG = parse[0];
					int i = 1;
					if (TAG == "GSM")
					{
						hash["GSM"] = parse[1];
						i = 2;
					}
					else if (TAG.Contains("GSM"))
					{
						if (IsNumeric(TAG.Substring(3, 2)))
						{
							hash["GSM"] = TAG.Substring(3, 2);
							i = 1;
						}
					}
					else if (TAG == "<--")
					{
						hash["Type"] = StatusConstantes.TypeCall.Incoming;
						i = 1;
					}
					else if (TAG == "-->")
					{
						hash["Type"] = StatusConstantes.TypeCall.Outgoing;
						i = 1;
					}
					else if (TAG.Contains("DESLIGOU"))
					{
						hash["Event"] = "Hangup";
						i = 1;
					}
					else if (TAG.Contains("CENTRAL"))
					{
						i = 1;
					}
					else if (TAG == "R")
					{
						if (parse.Count > 1)
						{
							hash["Ramal"] = parse[1];
							i = 2;
						}
					}
					else if (TAG.Contains("R"))
					{
						if (IsNumeric(TAG.Substring(1, TAG.Length - 1)))
						{
							hash["Ramal"] = TAG.Substring(1, TAG.Length - 1);
						}
						i = 1;
					}
					else if (TAG == "E")
					{
						if (parse.Count > 1)
						{
							hash["Numero"] = parse[1];
							i = 2;
						}
					}
					else if (TAG.Contains("E"))
					{
						if (IsNumeric(TAG.Substring(1, TAG.Length - 1)))
						{
							hash["Numero"] = TAG.Substring(1, TAG.Length - 1);
						}
						i = 1;
					}
					else if (TAG == "C")
					{
						if (parse.Count > 1)
						{
							hash["Numero"] = parse[1];
							i = 2;
							hash["Type"] = StatusConstantes.TypeCall.Transfer;
						}
					}
					else if (TAG.Contains("C"))
					{

						hash["Type"] = StatusConstantes.TypeCall.Transfer;
						if (IsNumeric(TAG.Substring(1, TAG.Length - 1)))
						{
							hash["Numero"] = TAG.Substring(1, TAG.Length - 1);
						}
						i = 1;
					}
					else if (TAG == "S")
					{
						if (parse.Count > 1)
						{
							hash["Numero"] = parse[1];
							i = 2;
						}
					}
					else if (TAG.Contains("S"))
					{
						if (IsNumeric(TAG.Substring(1, TAG.Length - 1)))
						{
							hash["Numero"] = TAG.Substring(1, TAG.Length - 1);
						}
						i = 1;
					}

					if (parse.Count >= i)
					{
						parse.RemoveRange(0, i);
					}
				}
				// A hangup needs both Event and GSM. When both are present, any Type tag on the
				// same line is ignored.
				if (hash.ContainsKey("Event") && hash.ContainsKey("GSM"))
				{
					if (hash["Event"].ToString() == "Hangup")
					{
						// GSM is matched against the channel ID plus one, as two digits; channel
						// ID 4 matches "05".
						if (Channels.Any(t => (t.ID + 1).ToString("00") == hash["GSM"].ToString()))
						{
							var index = Channels.FindIndex(t => (t.ID + 1).ToString("00") == hash["GSM"].ToString());
							if (Channels[index].Call != null)
							{
								if (Channels[index].Call.IsRunning)
								{
									Channels[index].InformDisconnection();
								}
							}
						}
					}
				}
				else if (hash.ContainsKey("Type"))
				{
					var type = (StatusConstantes.TypeCall)hash["Type"];
					string src = "";
					string dst = "";
					string gsm = "";
					switch (type)
					{
						case StatusConstantes.TypeCall.Transfer:
							dst = hash.ContainsKey("Ramal") ? hash["Ramal"].ToString() : "Sem Numero";
							src = hash.ContainsKey("Numero") ? hash["Numero"].ToString() : "Sem Numero";
							gsm = hash.ContainsKey("GSM") ? hash["GSM"].ToString() : "99";
							break;
						case StatusConstantes.TypeCall.Outgoing:
							src = hash.ContainsKey("Numero") ? hash["Numero"].ToString() : "Sem Numero";
							dst = hash.ContainsKey("Ramal") ? hash["Ramal"].ToString() : "Sem Numero";
							gsm = hash.ContainsKey("GSM") ? hash["GSM"].ToString() : "99";
							break;
						// For incoming calls the roles swap: Ramal is the source and Numero the
						// destination.
						case StatusConstantes.TypeCall.Incoming:
							dst = hash.ContainsKey("Numero") ? hash["Numero"].ToString() : "Sem Numero";
							src = hash.ContainsKey("Ramal") ? hash["Ramal"].ToString() : "Sem Numero";
							// Without a GSM tag, "99" is used, and the call starts only if a
							// channel's two-digit ID plus one equals it.
							gsm = hash.ContainsKey("GSM") ? hash["GSM"].ToString() : "99";
							break;
						default:
							break;
					}
					if (Channels.Any(t => (t.ID + 1).ToString("00") == gsm))
					{
						var index = Channels.FindIndex(t => (t.ID + 1).ToString("00") == gsm);
						Channels[index].StartNewCall(src, dst, type);
					}
				}


			}
			catch (Exception)
			{

			}
		}

		/// <summary>
		/// Dispatches one request from the equipment. For user association, data[0] is the user and
		/// data[1] is the one-based channel. Channels that are unknown or Indefinido are left
		/// alone, and exceptions are swallowed.
		/// </summary>
		public void ParseDataFromEquip(MCRequestCommands request, List<byte> data = null)
		{
			try
			{
				switch (request)
				{
					case MCRequestCommands.DiagMessage:
						if (data != null)
						{
							string str = GetString(data.ToArray());
							str = str.Trim(new char[] { '\0' });

							InformDiag(str);
						}
						break;
					case MCRequestCommands.GetAssociateUserToChannel:
						if (data != null)
						{
							int index = -1;
							int id = data[1] - 1;
							if (Channels.Any(t => t.ID == id && t.Status != StatusConstantes.ChannelStatus.Indefinido))
							{
								index = Channels.FindIndex(t => t.ID == id);
								Channels[index].AtachToChannel(data[0]);
							}
						}
						break;
					case MCRequestCommands.GetCHMCStatus:
						if (data != null)
						{
							UpdateChannelStatus(data);
						}
						break;
					// Each position i in the list is passed to AtachToChannel, and the byte at
					// that position is the one-based channel number; zero entries are skipped.
					case MCRequestCommands.GetAssociatedLines:
						if (data != null)
						{
							for (int i = 0; i < data.Count; i++)
							{
								if (data[i] != 0)
								{
									if (Channels.Any(t => t.ID == data[i] - 1 && t.Status != StatusConstantes.ChannelStatus.Indefinido))
									{
										int index = Channels.FindIndex(t => t.ID == data[i] - 1);
										if (data[i] != 0)
										{
											Channels[index].AtachToChannel(i);
										}
										else
										{
											Channels[index].DetachFromChannel();
										}
									}
								}
							}
						}

						break;
					default:
						break;
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Returns the list position of the channel with this ID, or -1 when there is none.
		/// </summary>
		private int GetIndexByID(int index)
		{
			try
			{
				if (Channels != null)
				{
					if (Channels.Any(t => t.ID == index))
					{
						return Channels.FindIndex(t => t.ID == index);
					}
				}
				return -1;
			}
			catch (Exception)
			{
				return -1;
			}
		}

		/// <summary>
		/// True when every character is a digit 0 to 9. An empty string counts as numeric, because
		/// Any finds no offending character.
		/// </summary>
		private static bool IsNumeric(string c)
		{
			return !c.Any(t => t > '9' || t < '0');
		}
		#endregion
		#endregion




		#region Update Channel Command Methods
		/// <summary>
		/// Sets the outgoing call counter to the reported remaining count and zeroes the incoming
		/// counter; an unknown ID is ignored.
		/// </summary>
		public void SetChannelCallsLefting(int ID, int count)
		{
			Channel xChannel;
			if (Channels.Any(t => t.ID == ID))
			{
				xChannel = Channels.Where(t => t.ID == ID).ToList()[0];
				xChannel.CountOutCalls = count;
				xChannel.CountInCalls = 0;
			}
		}
		//Atualiza a configuração do canal
		public void UpdateConfig(Channel channel)
		{
			Channel xChannel;
			if (Channels.Any(t => t.ID == channel.ID))
			{
				xChannel = Channels.Where(t => t.ID == channel.ID).ToList()[0];
				xChannel.Number = channel.Number;
				xChannel.GroupID = channel.GroupID;
			}
		}
		//Atualiza o status da modulação de canais
		public void UpdateGroupChannel(int ID, byte group)
		{
			try
			{
				Channel xChannel;
				if (Channels.Any(t => t.ID == ID))
				{
					xChannel = Channels.Where(t => t.ID == ID).ToList()[0];
					// Bit 7 of the byte flags the group's main channel and the low seven bits hold
					// the group ID; 0x83 gives the main channel of group 3.
					xChannel.MainGroup = (group & 0x80) != 0;
					xChannel.GroupID = group & 0x7f;
				}
			}
			catch (Exception)
			{
			}
		}
		/// <summary>
		/// The byte at position i is the status of channel ID i. Known channels are updated and
		/// missing ones are created with that status.
		/// </summary>
		public void UpdateChannelStatus(IEnumerable<byte> lBytes)
		{
			var bytes = lBytes.ToArray();
			byte value;
			for (byte i = 0; i < bytes.Length; i = (byte)(i + 1))
			{
				value = bytes[i];
				if (Channels.Any(t => t.ID == i))
				{
					Channels[Channels.FindIndex(t => t.ID == i)].UpdateStatus(value);
				}
				else
				{
					AddChannel((short)i, value);
				}
			}
		}
		/// <summary>
		/// Bytes come in pairs, one pair per channel: [a, b, c, d] gives channel 0 the pair (a, b)
		/// and channel 1 the pair (c, d).
		/// </summary>
		public void UpdateChannelProvider(IEnumerable<byte> providers)
		{
			try
			{
				var list = providers.ToList();
				for (int i = 0; i < list.Count; i += 2)
				{
					int ind = i / 2;
					if (Channels.Any(t => t.ID == ind))
					{
						Channels[Channels.FindIndex(t => t.ID == ind)].UpdateProviderStatus(list[i], list[i + 1]);
					}
				}
			}
			catch (Exception exc)
			{
				Logger.Error(exc, Logger.ErrorLevel.CRITICAL, "");
			}
		}
		/// <summary>
		/// Byte i gives channel ID i its active provider; bytes for unknown channels are skipped.
		/// </summary>
		public void UpdateChannelActiveProvider(IEnumerable<byte> active)
		{
			try
			{
				var actives = active.ToList();
				for (int i = 0; i < actives.Count; i++)
				{
					int ind = i;
					if (Channels.Any(t => t.ID == ind))
					{
						Channels[Channels.FindIndex(t => t.ID == ind)].UpdateUsedProvider(actives[i]);
					}
				}
			}
			catch (Exception)
			{
			}
		}
		#endregion



		/// <summary>
		/// Adds the channel as given, without subscribing to its FinalizeCall event, unlike the
		/// other overloads.
		/// </summary>
		public void AddChannel(Channel channel)
		{
			Channels.Add(channel);
		}
		/// <summary>
		/// Both providers zero means nothing to record. An existing ID is updated in place;
		/// otherwise a new Idle channel is created and subscribed.
		/// </summary>
		public void AddChannel(int ID, int op1, int op2, int activeOP = 0)
		{
			int index;
			Channel channel;
			if (op1 == 0 && op2 == 0) { return; }
			if (Channels.Any(t => t.ID == ID))
			{
				index = Channels.FindIndex(t => t.ID == ID);
				Channels[index].UpdateProviderStatus(op1, op2, activeOP);
				return;
			}
			channel = new Channel(ID, StatusConstantes.Idle);
			channel.FinalizeCall += new EventsAndDelegates.ChannelFinalizeCall(this.ChOnFinalizeCall);
			channel.UpdateProviderStatus(op1, op2, activeOP);
			Channels.Add(channel);
		}
		/// <summary>
		/// Does not look for an existing ID; the callers in this class reach it only after finding
		/// none.
		/// </summary>
		public void AddChannel(short ID, byte status)
		{
			Channel channel = new Channel(ID, status);
			channel.FinalizeCall += new EventsAndDelegates.ChannelFinalizeCall(this.ChOnFinalizeCall);
			Channels.Add(channel);
		}
		public void RemoveChannel(int ID)
		{
			if (Channels.Any(t => t.ID == ID))
			{
				Channels.Remove(Channels.Where(r=> r.ID == ID).ToList()[0]);
			}
		}
		public void ClearChannels()
		{
			Channels.Clear();
		}
		public List<Channel> GetAllChannels()
		{
			return Channels.Where(t => t.CurrentStatus!= (byte)StatusConstantes.ChannelStatus.Indefinido ).ToList();
		}
		public void AddProvider(int ID, int maxOccupation = 80, int priority = 0)
		{
			if (Providers.Any(t => t.ID == ID))
			{
				return;
			}
			Provider provider = new Provider
			{
				ID = ID,
				MaxOccupation = maxOccupation,
				Priority = priority
			};
			Providers.Add(provider);
		}
		public void RemoveProvider(int Prov)
		{
			if (Providers.Any(t => t.ID == Prov))
			{
				Providers.Remove(Providers.Where(r => r.ID == Prov).ToList()[0]);
			}
		}
		public void ClearProviders()
		{
			Providers.Clear();
		}
		/// <summary>
		/// Returns the live list itself, so changes made by the caller affect this monitor.
		/// </summary>
		public List<Provider> GetAllProviders()
		{
			return Providers;
		}
		public void SetOccupation(int ID, int max, int min)
		{
			Provider provider;
			if (Providers.Any(t => t.ID == ID))
			{
				provider = Providers.Where(t => t.ID == ID).ToList()[0];
				provider.MaxOccupation = max;
				provider.MinimunOcupation = min;
			}
		}
		public int GetChannelToRelease(int provider)
		{
			return -1;
		}
		public void SetChannelStatus(int channel, int status)
		{
			try
			{
				SetChannelStatus(channel, (StatusConstantes.ChannelStatus)status);
			}
			catch (Exception)
			{
			}
		}
		/// <summary>
		/// Stores the status. For Apagar, it also queues two I2C packets for that channel
		/// (addressed by ID + 1): current day, month and year, then hour, minute and second.
		/// </summary>
		public void SetChannelStatus(int channel, StatusConstantes.ChannelStatus status)
		{
			int index;
			I2CCommandPacket packet;
			byte day;
			byte month;
			byte year;
			I2CCommandPacket packet2;
			byte hour;
			byte minute;
			byte second;
			if (Channels.Any(t => t.ID == channel))
			{
				index = Channels.FindIndex(r => r.ID == channel);
				Channels[index].Status = status;
				if (Channels[index].Status == StatusConstantes.ChannelStatus.Apagar)
				{
					packet = new I2CCommandPacket((byte)(channel + 1), GSMConstants.Commands.SetDate);
					day = (byte)DateTime.Now.Day;
					month = (byte)DateTime.Now.Month;
					// The year is sent as an offset from 0x7d0 so that it fits in one byte.
					year = (byte)(DateTime.Now.Year - 0x7d0);
					packet.AppendData(day);
					packet.AppendData(month);
					packet.AppendData(year);
					_dataToSend.Add(new Data { List = packet.GetData(), Request = MCRequestCommands.SendI2CCommand });
					packet2 = new I2CCommandPacket((byte)(channel + 1), GSMConstants.Commands.SetHour);
					hour = (byte)DateTime.Now.Hour;
					minute = (byte)DateTime.Now.Minute;
					second = (byte)DateTime.Now.Second;
					packet2.AppendData(hour);
					packet2.AppendData(minute);
					packet2.AppendData(second);
					_dataToSend.Add(new Data { List = packet2.GetData(), Request = MCRequestCommands.SendI2CCommand });
				}

			}
			else
			{
				// An unknown channel is added unless its status is Indefinido.
				if (status != StatusConstantes.ChannelStatus.Indefinido)
				{
					AddChannel((short)channel, (byte)status);
				}
			}
		}
		/// <summary>
		/// Applies the status, then checks occupation of the channel's active provider. With 4 of 5
		/// channels Ocupado, occupation is 80, which reaches a MaxOccupation of 80. In that case it
		/// returns the first other non-busy channel that holds the provider in either SIM slot
		/// without using it as active. When no channel qualifies, the indexing throws and null is
		/// returned.
		/// </summary>
		public Channel GetReleaseChannel(int ID, StatusConstantes.ChannelStatus status)
		{
			try
			{
				if (Channels.Any(t => t.ID == ID))
				{
					SetChannelStatus(ID, status);
					var channel = Channels.Where(t => t.ID == ID).ToList()[0];
					int OP = channel.ActiveSIM;
					if (Providers.Any(v => v.ID == OP))
					{
						Provider provider = Providers.Where(v => v.ID == OP).ToList()[0];
						int channelCount = Channels.Count(o => o.ActiveSIM == OP);
						float busyCount = Channels.Count(o => o.ActiveSIM == OP && o.Status == StatusConstantes.ChannelStatus.Ocupado);
						float currentOcupation = busyCount / channelCount * 100;
						if (currentOcupation >= provider.MaxOccupation)
						{
							return Channels.Where(y => y.ActiveSIM != OP && y.Status != StatusConstantes.ChannelStatus.Ocupado && y.ID != ID && ((y.ProviderSIM1 == OP && y.ProviderSIM1 != -1) || (y.ProviderSIM2 == OP && y.ProviderSIM2 != -1))).ToList()[0];
						}
					}
				}
				return null;
			}
			catch (Exception)
			{
				return null;
			}
		}

		public void InformData(MCRequestCommands id, List<byte> list)
		{
			ProcessData(id, list);
		}

		/// <summary>
		/// Dequeues in FIFO order. The stopwatch is not running at first, so the first packet
		/// leaves at once; after that, a packet leaves only once more than 100 ms have passed.
		/// Returns null when nothing is due.
		/// </summary>
		public Data? GetDataToSend()
		{
			try
			{
				if (_dataToSend.Any())
				{
					if (_stopwatch.ElapsedMilliseconds > 100 || !_stopwatch.IsRunning)
					{
						Data p = _dataToSend[0];
						_dataToSend.RemoveAt(0);
						_stopwatch.Restart();
						return p;
					}
				}
				return null;
			}
			catch (Exception)
			{
				return null;
			}
		}

		#region Auto-Test
		/// <summary>
		/// Queues four passes for channels that are not Indefinido or Desconectado. Since
		/// GetDataToSend sends FIFO, the equipment receives them in this order: state 0 for every
		/// such channel, then call counts, then state 1. Each command is also recorded as awaiting
		/// a reply.
		/// </summary>
		public void CountProcess()
		{
			if (EnableAutoTeste)
			{
				ushort[] callCounts = GetNumberCalls();
				for (int i = 0; i < callCounts.Length; i++)
				{
					if (Channels.Any(y => y.ID == i && y.CurrentStatus != (byte)StatusConstantes.ChannelStatus.Indefinido && y.CurrentStatus != (byte)StatusConstantes.ChannelStatus.Desconectado))
					{
						var bytes = new List<byte>() { (byte)(i + 1), SetStateAutoTeste, 0, 0, 1 };
						_dataToSend.Add(new Data { Request = MCRequestCommands.SendI2CCommand, List = bytes });
						_waitingReceive.Add(new System.Tuple<int,int>(i+1, SetStateAutoTeste));
					}
				}
				for (int i = 0; i < callCounts.Length; i++)
				{
					if (Channels.Any(y => y.ID == i && y.CurrentStatus != (byte)StatusConstantes.ChannelStatus.Indefinido && y.CurrentStatus != (byte)StatusConstantes.ChannelStatus.Desconectado))
					{
						if (callCounts[i] != 0)
						{
							var byte2 = (byte)(callCounts[i] & 0xff);
							// Count is sent high byte first: 300 (0x012C) gives byte1 0x01 and
							// byte2 0x2C.
							var byte1 = (byte)((callCounts[i] & 0xff00) >> 8);
							var bytes = new List<byte>() { (byte)(i + 1), SetNumCallAutoTeste, byte1, byte2, 2 };
							_dataToSend.Add(new Data { Request = MCRequestCommands.SendI2CCommand, List = bytes });
							_waitingReceive.Add(new System.Tuple<int, int>(i + 1, SetNumCallAutoTeste));
						}
					}
				}
				for (int i = 0; i < callCounts.Length; i++)
				{
					if (Channels.Any(y => y.ID == i && y.CurrentStatus != (byte)StatusConstantes.ChannelStatus.Indefinido && y.CurrentStatus != (byte)StatusConstantes.ChannelStatus.Desconectado))
					{
						if (callCounts[i] == 0)
						{
							var bytes = new List<byte>() { (byte)(i + 1), SetStateAutoTeste, 1, 0, 1 };
							_dataToSend.Add(new Data { Request = MCRequestCommands.SendI2CCommand, List = bytes }); 
							_waitingReceive.Add(new System.Tuple<int, int>(i + 1, SetStateAutoTeste));
						}
					}
				}
				for (int i = 0; i < callCounts.Length; i++)
				{
					if (Channels.Any(y => y.ID == i && y.CurrentStatus != (byte)StatusConstantes.ChannelStatus.Indefinido && y.CurrentStatus != (byte)StatusConstantes.ChannelStatus.Desconectado))
					{
						if (callCounts[i] != 0)
						{
							var bytes = new List<byte>() { (byte)(i + 1), SetStateAutoTeste, 1, 0, 1 };
							_dataToSend.Add(new Data { Request = MCRequestCommands.SendI2CCommand, List = bytes });
							_waitingReceive.Add(new System.Tuple<int, int>(i + 1, SetStateAutoTeste));
						}
					}
				}

			}
		}

		/// <summary>
		/// Packs every count into one packet after code 60. The reverse followed by taking temp[1]
		/// then temp[0] puts the low byte first on either endianness: 300 is added as 0x2C, 0x01.
		/// </summary>
		[Obsolete]
		public void AnalizeCount()
		{
			try
			{
				var callCounts = GetNumberCalls().ToList();
				var bytes = new List<byte>();
				for (int i = 0; i < callCounts.Count; i++)
				{
					byte[] temp = BitConverter.GetBytes(callCounts[i]);
					if (BitConverter.IsLittleEndian)
					{
						Array.Reverse(temp);
					}
					bytes.Add(temp[1]);
					bytes.Add(temp[0]);
				}
				bytes.Insert(0, 60);
				var data = new Data
				{
					Request = MCRequestCommands.SendI2CCommand,
					List = bytes
				};
				_dataToSend.Add(data);
			}
			catch (Exception)
			{
			}
		}
		/// <summary>
		/// Returns 30 slots indexed by channel ID. Only a group's main channel gets a value, and
		/// only groups with at least two eligible channels count.
		/// </summary>
		public ushort[] GetNumberCalls()
		{
			var callCounts = new ushort[30];
			// The join keeps only channels whose CurrentStatus is one of the bytes in eligibleStatuses, and
			// orders them by GroupID before grouping.
			var xRelease = from t in Channels
						   join v in eligibleStatuses on t.CurrentStatus equals v
						   select new { h = t, o = v } into b
						   orderby b.h.GroupID
						   select b.h;
			var xGroups = xRelease.GroupBy(j => j.GroupID);
			if (xGroups.Any())
			{
				var groups = xGroups.ToList();
				if (groups.Count > 0)
				{
					foreach (var group in groups)
					{
						var xGroup = group.ToList();
						if (xGroup.Count >= 2)
						{
							var mainIndex = xGroup.FindIndex(y => y.MainGroup);
							long maxCount = 0;
							foreach (var channel in group)
							{
								// Only positive excesses can raise maxCount, since it starts at
								// zero. For out/in pairs 20/10 and 14/10, the excesses are 10 and
								// 4, so the maximum is 10.
								long excess = channel.CountOutCalls - channel.CountInCalls;
								if (excess > maxCount)
								{
									maxCount = excess;
								}
							}
							ushort count = 0;
							if (maxCount != 0)
							{
								// Continuing the example, 10 times the factor is about 4.29, which
								// rounds up to 5 for every channel in the group.
								count = (ushort)Math.Ceiling(maxCount * CorrectionFactor);
								foreach (var channel in group)
								{
									channel.CallsToDo = count;
								}
							}
							if (mainIndex != -1 && mainIndex < xGroup.Count)
							{
								callCounts[xGroup[mainIndex].ID] = count;
							}
						}
					}
				}
			}
			return callCounts;
		}
		/// <summary>
		/// Acts only when the requested state differs from AutoTesteRunning. It logs each usable
		/// channel's counters (adding the auto-test counters when stopping), then finishes or
		/// starts the test, and records the new state.
		/// </summary>
		public void SetEnableAutoTeste(bool enable, string ip = "")
		{
			if (enable != AutoTesteRunning)
			{
				if (!enable)
				{
					Logger.ControleHeader(ip, "Finalização do Processo de Auto-Teste");
					foreach (Channel channel in Channels)
					{
						if (channel.CurrentStatus != (byte)StatusConstantes.ChannelStatus.Indefinido && channel.CurrentStatus != (byte)StatusConstantes.ChannelStatus.Desconectado)
						{
							Logger.Controle("", channel.CountOutCalls + channel.CountAutoTesteOutCalls, channel.CountInCalls + channel.CountAutoTesteInCalls, channel.ID);
						}
					}
					FinishAutoTeste();
				}
				else
				{
					Logger.ControleHeader(ip, "Inicio do Processo de Auto-Teste");
					foreach (Channel channel in Channels)
					{
						if (channel.CurrentStatus != (byte)StatusConstantes.ChannelStatus.Indefinido && channel.CurrentStatus != (byte)StatusConstantes.ChannelStatus.Desconectado)
						{
							Logger.Controle("", channel.CountOutCalls, channel.CountInCalls, channel.ID);
						}
					}
					StartAutoTeste();
				}
				AutoTesteRunning = enable;
			}
		}
		public bool GetEnableAutoTeste()
		{
			return AutoTesteRunning;
		}
		public void ProcessData(MCRequestCommands id, List<byte> list)
		{
			try
			{
				switch (id)
				{
					case MCRequestCommands.RetIICRead:
						if (list != null)
						{
							// Replies carry channel ID + 1 in byte 0 and the command code in byte
							// 1, matching the tuples queued earlier; Remove deletes the first
							// equal pair.
							var tuple = new System.Tuple<int, int>(list[0], list[1]);
							if (_waitingReceive.Any(t => t.Equals(tuple))){
								_waitingReceive.Remove(tuple);
							}
							switch (list[1])
							{
								case SetStateAutoTeste:
									break;
								case SetNumCallAutoTeste:
									break;
								case GetNumCallAutoTeste:
									// Remaining calls form a big-endian value from bytes 3 and 4:
									// 0x01 and 0x2C give 300.
									int remainingCalls = list[3];
									remainingCalls = remainingCalls << 8;
									remainingCalls = remainingCalls | list[4];
									SetChannelCallsLefting(list[0] - 1, remainingCalls);
									break;
								case GetGroupAutoTeste:
									UpdateGroupChannel(list[0] - 1, list[2]);
									// CountProcess runs only once no group replies remain
									// outstanding, so it sees every channel's group from
									// StartAutoTeste.
									if (!_waitingReceive.Any(t => t.Item2 == GetGroupAutoTeste)){
										CountProcess();
									}
									break;
								default:
									break;
							}
						}
						break;
					case MCRequestCommands.GetCHMCStatus:
						for (int i = 0; i < list.Count; i++)
						{
							// The status list index is the channel ID, as in UpdateChannelStatus.
							this.SetChannelStatus(i, list[i]);
						}
						// Re-evaluated on each status list: the test runs only while enabled,
						// TestStart allows it and the time window is open.
						SetEnableAutoTeste(EnableAutoTeste && timeCtrl.TestStart() && VerifyTime(), ip_from_device);

						break;
					default:
						break;
				}
			}
			catch (Exception)
			{
			}
		}
		/// <summary>
		/// Queues a group request for each channel not Indefinido or Desconectado. Each reply
		/// updates that channel's group, and the last one triggers CountProcess.
		/// </summary>
		public void StartAutoTeste()
		{
			if (EnableAutoTeste)
			{
				foreach (Channel channel in Channels)
				{
					if (channel.CurrentStatus != (byte)StatusConstantes.ChannelStatus.Indefinido && channel.CurrentStatus != (byte)StatusConstantes.ChannelStatus.Desconectado)
					{
						var bytes = new List<byte>() { (byte)(channel.ID + 1), GetGroupAutoTeste, 0, 0, 1 };
						_dataToSend.Add(new Data { List = bytes, Request = MCRequestCommands.SendI2CCommand });
						_waitingReceive.Add(new System.Tuple<int, int>(channel.ID + 1, GetGroupAutoTeste));
					}
				}
			}
		}
		/// <summary>
		/// Resets each usable channel's counters and queues state 0 to it, recording each command
		/// as awaiting a reply.
		/// </summary>
		public void FinishAutoTeste()
		{
			if (EnableAutoTeste)
			{
				foreach (Channel channel in Channels)
				{
					if (channel.CurrentStatus != (byte)StatusConstantes.ChannelStatus.Indefinido && channel.CurrentStatus != (byte)StatusConstantes.ChannelStatus.Desconectado)
					{
						channel.ResetCount();
						var bytes = new List<byte>() { (byte)(channel.ID + 1), SetStateAutoTeste, 0, 0, 1 };
						_dataToSend.Add(new Data { List = bytes, Request = MCRequestCommands.SendI2CCommand });
						_waitingReceive.Add(new System.Tuple<int, int>(channel.ID + 1, SetStateAutoTeste));
					}
				}
			}
		}


		#endregion
		#region Strutures
		/// <summary>
		/// One queued outgoing packet: the request kind and its payload bytes.
		/// </summary>
		public struct Data
		{
			public MCRequestCommands Request;
			public List<byte> List;
		}


		/// <summary>
		/// Pairs a list of channel IDs with an OP value.
		/// </summary>
		public struct Group
		{
			public List<int> Channels;
			public int OP;
		}
		#endregion
	}
}
