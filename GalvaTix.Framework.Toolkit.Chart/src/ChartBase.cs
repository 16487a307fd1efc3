/*
 * A base chart control that gives each instance a new GUID-string ID, marks it authorized and
 * registers it with ChartManager on construction. Drawing, clearing, focus, zoom and move are
 * empty virtual hooks for derived charts to override.
 */
using System;
using System.Windows.Controls;

namespace GalvaTix.Framework.Toolkit.Chart
{
    public class ChartBase : UserControl,IChart 
    {
        private string _chartID;

        public string ChartID
        {
            get { return _chartID; }
            // The private setter means only this class can assign the ID.
            private set { _chartID = value; }
        }

        private bool _isAuthorized;

        public bool IsAuthorized
        {
            get { return _isAuthorized; }
            private set { _isAuthorized = value; }
        }

        public bool ChartManageable = false;

        public ChartBase()
            : base()
        {
            ChartID = Guid.NewGuid().ToString();
            IsAuthorized = true;
            // Registration runs before any derived constructor body.
            ChartManager.AddChart(this);
        }

        public virtual void Draw(DateSpanChangedEventArgs e)
        {
        }
        public virtual void Clear()
        {

        }
        public virtual void Focus(int index)
        {
        }

        public virtual  void UnFocus()
        {
        }


        public virtual void Zoom(ZoomMode zoomMode)
        {
        }

        public virtual void Move(MoveDirection moveDirection)
        {
        }
    }
}
