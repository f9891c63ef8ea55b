using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Lanrorel.ContractsWCF;
using Lanrorel.Driver.Enumeradores;
using Lanrorel.Utils;

namespace Lanrorel
{
  public partial class frmE1
  {
    /// <summary>
    /// Location1, Location2, MountTop and MountBottom of the last GET_DevicesRegistersRequest reply.
    /// </summary>
    private byte[] dados_recebidos = new byte[4];

    /// <summary>
    /// One call at a time on the service channel: the UI timers, the firmware task and the reader share it.
    /// </summary>
    private readonly object _serviceLock = new object();

    /// <summary>
    /// Opens the channel to the service (appSettings ServiceDNS/ServicePort), lists its devices in the
    /// device menu, connects the board set in appSettings (IP/Port) when the service does not hold it,
    /// selects it and starts reading the replies.
    /// </summary>
    private void frmE1_Load(object sender, EventArgs e)
    {
      InitPopupHint();
      _ipToService = ConfigurationManager.AppSettings["ServiceDNS"] ?? _ipToService;
      _portToService = Convert.ToInt32(ConfigurationManager.AppSettings["ServicePort"] ?? _portToService.ToString());
      _ipToConnect = ConfigurationManager.AppSettings["IP"] ?? _ipToConnect;
      _portToConnect = Convert.ToInt32(ConfigurationManager.AppSettings["Port"] ?? _portToConnect.ToString());
      try
      {
        channelFactory = UtilWCF<IServiceWCF>.CreateService(_ipToService, _portToService);
        serviceWcf = channelFactory.CreateChannel();
        ServiceConnected = serviceWcf.TestConnection();
        devices = serviceWcf.GetAllDevices();
        if (ConfigurationManager.AppSettings["IP"] != null && !devices.Exists(IsDeviceToConnect))
        {
          serviceWcf.Connect(_ipToConnect, _portToConnect);
          devices = serviceWcf.GetAllDevices();
        }
        foreach (Device device in devices)
          deviceToolStripMenuItem.DropDownItems.Add(device.ToString());
        Task.Factory.StartNew(ListenForData, _ctTask.Token, TaskCreationOptions.LongRunning, TaskScheduler.Default);
        int index = devices.FindIndex(IsDeviceToConnect);
        if (index >= 0)
          deviceToolStripMenuItem_DropDownItemClicked(deviceToolStripMenuItem, new ToolStripItemClickedEventArgs(deviceToolStripMenuItem.DropDownItems[index]));
      }
      catch (Exception ex)
      {
        Logger.Error(ex, Logger.ErrorLevel.Error);
        SetMessage("Desconectado");
      }
      timerConnection.Start();
      timerStatusE1.Start();
    }

    /// <summary>
    /// Hands every reply the service holds for the chosen board to provider_OnResponseRequest.
    /// </summary>
    private void ListenForData()
    {
      while (!_ctTask.IsCancellationRequested)
      {
        try
        {
          List<DataStruct> data = null;
          lock (_serviceLock)
            if (serviceWcf.DataAvaliable())
              data = serviceWcf.GetData();
          if (data != null)
            foreach (DataStruct item in data.Where(t => t.Ip == _ipToConnect))
              provider_OnResponseRequest(item.Identifier, item.Data);
        }
        catch (Exception ex)
        {
          if (!_ctTask.IsCancellationRequested)
            Logger.Error(ex, Logger.ErrorLevel.Error);
        }
        Thread.Sleep(50);
      }
    }

    private bool DeviceActive(string ip)
    {
      try
      {
        lock (_serviceLock)
          return serviceWcf != null && serviceWcf.Active(ip);
      }
      catch (Exception ex)
      {
        ServiceConnected = false;
        Logger.Error(ex, Logger.ErrorLevel.Error);
        return false;
      }
    }

    /// <summary>
    /// Takes the chosen device anew from the service, which learns its type after the connection.
    /// </summary>
    private void RefreshDevice()
    {
      lock (_serviceLock)
        dev = serviceWcf.GetAllDevices().Find(IsDeviceToConnect) ?? dev;
    }

    private void SendDataProtected(string ip, MCRequestCommands request, List<byte> data)
    {
      try
      {
        lock (_serviceLock)
          serviceWcf.SendData(ip, request, data);
      }
      catch (Exception ex)
      {
        Logger.Error(ex, Logger.ErrorLevel.Error);
      }
    }

    /// <summary>
    /// The firmware tab shows the version of the phonic application just read.
    /// </summary>
    private void toVersionOpera()
    {
      txtVersao.Text = txtVersionPhonic.Text;
    }

    private void SetDataMonitorDDT()
    {
      rchFirmInfoGeralPlacaPC.AppendText(string.Format("Location1: {0}  Location2: {1}  MountTop: {2}  MountBottom: {3}{4}",
        dados_recebidos[0], dados_recebidos[1], dados_recebidos[2], dados_recebidos[3], Environment.NewLine));
    }

    /// <summary>
    /// The clock-reference flag of a whole-configuration block, bit 3 of byte 0 as in toConfig.
    /// </summary>
    private void toClockChannel(byte[] dados)
    {
      chEnableClockReference.Checked = GetBit(dados[0], 3);
    }

    private void SetStatusCrossTemporizadores(byte[] array)
    {
      txtDiag.AppendText(getTime() + "Temporizadores: " + BitConverter.ToString(array) + Environment.NewLine);
    }

    private void SetD1RanksRelatorio(byte[] array)
    {
      txtDiag.AppendText(getTime() + "Ranks D1: " + BitConverter.ToString(array) + Environment.NewLine);
    }

    /// <summary>
    /// A live cross report carries the same 30-channel table as LIVE_StatusCross.
    /// </summary>
    private void SetStatusLiveChannelWithObjects(byte[] array)
    {
      SetStatusCross(array);
    }
  }
}
