/*
 * Runs registered status-check callbacks each time the Windows Forms application goes idle.
 * Callbacks are grouped by a scope string in one dictionary, and every access to it goes through a
 * shared lock. Register appends to a scope's list and Unregister drops the whole scope. Start
 * attaches the Application.Idle handler that walks every scope and calls each callback, and Stop
 * detaches it.
 */
using System;
using System.Collections.Generic;


namespace MinoTia.ClinicalNotes.Services
{
    public delegate void StatusCheckDelegate(object sender, object args);

    public interface IStatusCheckService
    {
        void Register(string scope, StatusCheckDelegate statusCheck);
        void Unregister(string scope);

        void Start();
        void Stop();
    }

    public class StatusCheckService : IStatusCheckService
    {

        public void Register(string scope, StatusCheckDelegate statusCheck)
        {
            lock (_lock)
            {
                if (!_items.ContainsKey(scope))
                {
                    _items.Add(scope, new List<StatusCheckDelegate>());
                }
                // Registering the same delegate twice keeps both entries, so it runs twice on each
                // idle pass.
                _items[scope].Add(statusCheck);
            }
        }

        public void Unregister(string scope)
        {
            lock (_lock)
            {
                if (_items.ContainsKey(scope))
                {
                    _items.Remove(scope);
                }
            }
        }

        public void Start()
        {
            System.Windows.Forms.Application.Idle += new EventHandler(Application_Idle);
        }

        public void Stop()
        {
            // A new delegate instance still removes the one added in Start, because delegates
            // compare equal by target and method. Two Start calls attach the handler twice, and a
            // single Stop removes only one of them.
            System.Windows.Forms.Application.Idle -= new EventHandler(Application_Idle);
        }

        private void Application_Idle(object sender, EventArgs e)
        {
            lock (_lock)
            {
                foreach (KeyValuePair<string, List<StatusCheckDelegate>> kvp in _items)
                {
                    foreach (StatusCheckDelegate item in kvp.Value)
                    {
                        // Each callback gets this service as sender and null as args, and it runs
                        // while the lock is held.
                        item.DynamicInvoke(this, null);
                    }
                }
            }
        }

        private object _lock = new object();
        private Dictionary<string, List<StatusCheckDelegate>> _items = new Dictionary<string, List<StatusCheckDelegate>>();
    }
}
