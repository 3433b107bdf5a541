/*
 * Hosts a log view inside a tab of a caller-supplied TabControl, keyed by an ID in the
 * ExclusiveObjectList registry. OpenMeInTabControl builds and adds the tab the first time an ID is
 * used and afterwards only focuses it. The tab's close event removes it from both the registry and
 * the TabControl, so the same ID can later be opened anew.
 */
using DiplomaGRA.Data.EF;
using Glasp40.Base;
using Glasp40.Base.Logger;
using Glasp40.UI.WPF.Controls;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace DiplomaGRA.uc
{
    /// <summary>
    /// Logica di interazione per ucLog.xaml
    /// </summary>
    public partial class ucLog : UserControl
    {
        #region Fields
        EFLog mLog;
        #endregion

        #region static fields
        /// <summary>
        /// Static, so shared by all instances: each OpenMeInTabControl call replaces them, and
        /// ChiudiFinestra removes closed tabs from the most recently supplied TabControl.
        /// </summary>
        static MyTabItem nContPan;
        static TabControl mMioTabControl;
        #endregion

        #region Costruttore

        public ucLog()
        {
            InitializeComponent();
        }
        #endregion

        private void BtnClick(object sender, RoutedEventArgs e)
        {

        }

        //Apre Tab
        public static ucLog OpenMeInTabControl(EFLog pLog, string pID, TabControl pTabControlMDI)
        {
            try
            {
                ucLog oUcLog = null;
                mMioTabControl = pTabControlMDI;

                // Returns the registered item for pID when it already exists, else a new one.
                nContPan = ExclusiveObjectList<MyTabItem>.GetIstance(pID);

                // Null Content marks an item not yet set up; an existing tab skips this block, so
                // the method returns null for it. Header example: call ABC with number 12 gives
                // "ABC - 12".
                if (nContPan.Content == null)
                {

                    nContPan.Header = pLog.Call + " - " + pLog.NumeroGRA;
                    nContPan.TabUniqueID = pID;
                    nContPan.CloseTab += nContPan_CloseTab;
                    oUcLog = new ucLog();
                    oUcLog.Name = pID;

                    // With a null TabControl the item is configured but gets no content and is not
                    // added, so the next call with the same ID treats it as new again.
                    if (mMioTabControl != null)
                    {
                        nContPan.Content = oUcLog;
                        mMioTabControl.Items.Add(nContPan);
                    }
                }

                nContPan.Focus();

                return oUcLog;
            }
            catch (Exception ex)
            {
                Glasp40.Base.Logger.EventLogger.SendMsg(ex);
                throw;
            }
        }

        #region Get & Set Properties

        public EFLog Log { get => mLog; set => mLog = value; }

        #endregion

        #region Membri

        private static void ChiudiFinestra(MyTabItem pTab)
        {
            try
            {
                // Unregistering first lets a later OpenMeInTabControl with the same ID build a
                // fresh item.
                ExclusiveObjectList<MyTabItem>.RemoveIstance(pTab.TabUniqueID);

                mMioTabControl.Items.Remove(pTab);
            }
            catch (Exception ex)
            {
                Glasp40.Base.Logger.EventLogger.SendMsg(ex);
                throw;
            }
        }

        private static void nContPan_CloseTab(object sender, RoutedEventArgs e)
        {
            // The sender is the tab whose close button was clicked.
            MyTabItem item = (sender as MyTabItem);

            if (item != null)
            {
                ChiudiFinestra(item);
            }
        }
        #endregion
    }
}
