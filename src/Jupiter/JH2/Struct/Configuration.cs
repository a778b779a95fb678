/*
 * Holds application-wide UI and session settings (font, lock and connection flags, page numbers,
 * panel visibilities, logging and simulation switches) and raises PropertyChanged for each, so WPF
 * bindings follow them. Pages bind panels to OnConnected when Locked is set, which ties control
 * enablement to the connection. Every setter stores the value and notifies even when the value is
 * unchanged. Simulation is read-only from outside and changes only through SetSimulation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace Norremex.Jupiter.JH2.Struct
{
    internal class Configuration : INotifyPropertyChanged
    {
        #region Constructor
        /// <summary>
        /// Other fields keep their type defaults: false, 0, and Visibility.Visible for the firmware
        /// panel, since Visible is that enum's zero value.
        /// </summary>
        public Configuration()
        {
            fontFamily = new FontFamily("Segoe UI");
            locked = true;
            onConnected = false;
            additionalFrameVisibility = Visibility.Collapsed;
        }
        #endregion

        #region Private Members
        /// <summary>
        /// Null until a handler is attached, which is why each setter checks it before invoking.
        /// </summary>
        private PropertyChangedEventHandler propertyChange;
        private bool onConnected;
        #endregion

        #region Public Events
        /// <summary>
        /// The explicit add and remove accessors keep handlers in propertyChange, which the setters
        /// invoke directly.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged 
        { 
            add { propertyChange = (PropertyChangedEventHandler)Delegate.Combine(propertyChange, value); }
            remove { propertyChange = (PropertyChangedEventHandler)Delegate.Remove(propertyChange, value); }
        }
        #endregion

        #region Public Properties
        public FontFamily FontFamily
        {
            get { return fontFamily; }
            set
            {
                fontFamily = value;
                if (propertyChange != null)
                {
                    // The name string must match the property name exactly, or bindings to
                    // FontFamily won't refresh.
                    propertyChange(this, new PropertyChangedEventArgs("FontFamily"));
                }
            }
        }
        public bool Locked
        {
            get { return locked; }
            set
            {
                locked = value;
                if (propertyChange != null)
                {
                    propertyChange(this, new PropertyChangedEventArgs("Locked"));
                }
            }
        }
        /// <summary>
        /// Pages whose Locked binding was made enable LockPanel from this value, so setting it
        /// turns those panels on or off.
        /// </summary>
        public bool OnConnected
        {
            get { return onConnected; }
            set
            {
                onConnected = value;
                if (propertyChange != null)
                {
                    propertyChange(this, new PropertyChangedEventArgs("OnConnected"));
                }
            }
        }
        public int Main_PageNo
        {
            get { return _Main_PageNo; }
            set
            {
                _Main_PageNo = value;
                if (propertyChange != null)
                {
                    propertyChange(this, new PropertyChangedEventArgs("Main_PageNo"));
                }
            }
        }
        /// <summary>
        /// Unlike the other page numbers, this one is a double.
        /// </summary>
        public double Menu_PageNo
        {
            get { return _Menu_PageNo; }
            set
            {
                _Menu_PageNo = value;
                if (propertyChange != null)
                {
                    propertyChange(this, new PropertyChangedEventArgs("Menu_PageNo"));
                }
            }
        }
        public int Setup_PageNo
        {
            get { return _Setup_PageNo; }
            set
            {
                _Setup_PageNo = value;
                if (propertyChange != null)
                {
                    propertyChange(this, new PropertyChangedEventArgs("Setup_PageNo"));
                }
            }
        }
        /// <summary>
        /// Starts as Collapsed from the constructor; the firmware panel below starts Visible by
        /// default.
        /// </summary>
        public Visibility AdditionalFrameVisibility
        {
            get { return additionalFrameVisibility; }
            set
            {
                additionalFrameVisibility = value;
                if (propertyChange != null)
                {
                    propertyChange(this, new PropertyChangedEventArgs("AdditionalFrameVisibility"));
                }
            }
        }
        public Visibility FwVersionPanelVisibility
        {
            get { return fwVersionPanelVisibility; }
            set
            {
                fwVersionPanelVisibility = value;
                if (propertyChange != null)
                {
                    propertyChange(this, new PropertyChangedEventArgs("FwVersionPanelVisibility"));
                }
            }
        }
        /// <summary>
        /// Whether the ground station has asked for the log to be written to a file.
        /// </summary>
        public bool Log
        {
            get { return log; }
            set
            {
                log = value;
                if (propertyChange != null)
                {
                    propertyChange(this, new PropertyChangedEventArgs("Log"));
                }
            }
        }
        /// <summary>
        /// Whether the ground station runs its simulator; only SetSimulation changes it.
        /// </summary>
        public bool Simulation
        {
            get { return simulation; }
        }
        #endregion

        #region Public Functions
        /// <summary>
        /// The only way to change Simulation; it notifies even if the value is the same.
        /// </summary>
        public void SetSimulation(bool isEnable)
        {
            simulation = isEnable;
            if (propertyChange != null)
            {
                propertyChange(this, new PropertyChangedEventArgs("Simulation"));
            }
        }
        #endregion

        #region Private Members
        /// <summary>
        /// Backing fields for the properties above; none is validated on assignment.
        /// </summary>
        private bool log;
        private bool simulation;
        private FontFamily fontFamily;
        private bool locked;
        private int _Main_PageNo;
        private double _Menu_PageNo;
        private int _Setup_PageNo;
        private Visibility additionalFrameVisibility;
        private Visibility fwVersionPanelVisibility;
        #endregion
    }
}
