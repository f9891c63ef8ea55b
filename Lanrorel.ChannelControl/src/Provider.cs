using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;

namespace Lanrorel.ChannelControl
{
    public class Provider
    {
        List<Channel> GSM = new List<Channel>();

        public bool WaitingRelease = false;



        /// <summary>
        /// Prioridad de GSMProvider. Mientras mayor sea, mayor será la prioridad con que
        /// será marcado con el proveedor.
        /// </summary>
        public int Priority = 0;

        /// <summary>
        /// ID de Proveedor asignado por tabla en DATABASE.
        /// </summary>
        public int ID = 0;



        /// <summary>
        /// Porcentaje minimo que debe tener el recurso para ser activado.
        /// </summary>
        public float MinimunOcupation = 0;



        /// <summary>
        /// Porcentaje maximo que debe tener el recurso antes de ser desactivado.
        /// </summary>
        public float MaxOccupation = 0;



        public float ActualOccupation = 0;

        public Stopwatch stopWatch = new Stopwatch();




        /// <summary>
        /// Agrega Canal autorizados para llamar segun proveedor.
        /// </summary>
        /// <param name="channel"></param>
        public void Atach(Channel channel)
        {
            int index;
            try
            {
                // A channel whose ID is already listed replaces the old entry in place, keeping
                // its position, otherwise it is appended; IDs therefore stay unique.
                if (GSM.Any(t => t.ID == channel.ID))
                {
                    // Only the first match by ID is used.
                    index = GSM.IndexOf(GSM.Where(t => t.ID == channel.ID).ToList()[0]);
                    GSM[index] = channel;
                }
                else
                {
                    // A null channel throws inside the try and leaves the list unchanged.
                    GSM.Add(channel);
                }
            }
            catch (Exception ex)
            { }
        }



        /// <summary>
        /// Quita Canal autorizados para llamar segun proveedor.
        /// </summary>
        /// <param name="channel"></param>
        public void Detach(Channel channel)
        {
            int index;
            try
            {
                // Removes at most one entry, the first with the same ID; an unknown ID does
                // nothing.
                if (GSM.Any(t => t.ID == channel.ID))
                {
                    index = GSM.IndexOf(GSM.Where(t => t.ID == channel.ID).ToList()[0]);
                    GSM.RemoveAt(index);
                }
            }
            catch (Exception ex)
            { }
        }


    }
}
