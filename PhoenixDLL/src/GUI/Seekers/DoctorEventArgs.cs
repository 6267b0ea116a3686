/*
 * Carries a DoctorManager to handlers of doctor seeker events. The constructor stores the given
 * instance as is, and handlers can read or replace it through the DoctorManager property.
 */
using System;
using PhoenixDLL.Class.Managers;

namespace PhoenixDLL.GUI.Seekers
{
    /// <summary>
    /// EventArgs for the Doctor Seeker.
    /// </summary>
    public class DoctorEventArgs : EventArgs
    {
        private DoctorManager vDoctorManager;

        /// <summary>
        /// Constructor of the class.
        /// </summary>
        /// <param name="_DoctorManager">DoctorManager</param>
        public DoctorEventArgs(DoctorManager _DoctorManager)
        {
            vDoctorManager = _DoctorManager;
        }

        #region PROPERTIES
        /// <summary>
        /// Property of the DoctorManager.
        /// </summary>
        public DoctorManager DoctorManager 
        {
            get
            {
                return vDoctorManager;
            }
            set
            {
                vDoctorManager = value;
            }
        }
        #endregion
    }
}
