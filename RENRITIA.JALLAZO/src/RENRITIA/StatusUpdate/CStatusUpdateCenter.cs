/*
 * Routes status values to listeners. Callers register a handler for a module and attribute type
 * with Subscribe. Add then calls every handler whose module and attribute type match the item,
 * synchronously, under a lock on the center, and with the center as sender. Unsubscribe removes
 * one matching registration. Only the subscription list is kept, so items without a subscriber are
 * dropped.
 */
using System;
using System.Collections.Generic;
using RENRITIA.JALLAZO;

namespace RENRITIA.StatusUpdate
{
    public class CStatusItem
    {
        public readonly CModule Module;
        public readonly int AttrType;
        public readonly object Value;

        public CStatusItem(CModule module, int attrType, object value)
        {
            Module = module;
            AttrType = attrType;
            Value = value;
        }

    }

    public class StatusArgs : EventArgs
    {
        public CStatusItem StatusItem;
    }


    //状态更新管理器:得接收和分发状态信息
    public class CStatusUpdateCenter
    {
        class SubcribeItem
        {
            public CModule Module;
            public int AttrType;
            public EventHandler<StatusArgs> UpdateDelegate;

            public SubcribeItem(CModule module, int attrType, EventHandler<StatusArgs> updateDelegate)
            {
                Module = module;
                AttrType = attrType;
                UpdateDelegate = updateDelegate;
            }
        }

        List<SubcribeItem> _Subcribes = new List<SubcribeItem>();

        public CStatusUpdateCenter()
        {

        }
        public void Subscribe(CModule module, int attrType, EventHandler<StatusArgs> updateDelegate)
        {
            lock(this)
            {
                // Duplicates are kept, so subscribing the same handler twice makes Add call it
                // twice.
                _Subcribes.Add(new SubcribeItem(module, attrType, updateDelegate));
            }
        }

        public void Unsubscribe(CModule module, int attrType, EventHandler<StatusArgs> updateDelegate)
        {
            lock (this)
            {
                // Scanning from the end removes only the most recently added matching entry. A
                // duplicate registration stays until Unsubscribe is called again.
                for(int i= _Subcribes.Count-1;i>=0; --i)
                {
                    if(_Subcribes[i].Module== module
                        && _Subcribes[i].AttrType == attrType
                        && _Subcribes[i].UpdateDelegate == updateDelegate)
                    {
                       _Subcribes.RemoveAt(i);
                        return;
                    }
                }
            }
        }

        public void Add(CStatusItem statusItem)
        {
            lock (this)
            {
                // Handlers must not subscribe or unsubscribe from within a callback, because the
                // list is mid-enumeration and changing it makes the foreach throw. Each matching
                // handler gets its own StatusArgs.
                foreach (var subcribe in _Subcribes)
                {
                    if (subcribe.Module == statusItem.Module
                        && subcribe.AttrType == statusItem.AttrType)
                        subcribe.UpdateDelegate(this, new StatusArgs { StatusItem = statusItem });
                }
            }
        }
    }
}
