/*
 * Broadcasts event messages to every registered listener in the order they were added, and holds
 * delayed messages that fire after a given number of seconds. AddTimeEvent queues a message with
 * its delay. UpdateEvent has to be driven once per frame, and it counts each delay down by
 * Time.deltaTime, so delays stop while Time.timeScale is 0. When a delay runs out, its message is
 * passed to OnEventMgr like an immediate one and then dropped from the queue.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GameEvent
{
    internal class EventMgr : Singleton<EventMgr>
    {
        protected List<IEvent> EventLisernerList;
        protected List<TimeEvent> TimeEventList;

        public EventMgr() 
        {
            InitEventMgr();
        }

        public void InitEventMgr()
        {
            EventLisernerList = new List<IEvent>();
            TimeEventList = new List<TimeEvent>();
        }

        public void AddLinsener(IEvent e)
        {
            EventLisernerList.Add(e);
        }

        public void OnEventMgr(EventMessageBase message)
        {
            for (int i = 0; i < EventLisernerList.Count; i++)
            {
                EventLisernerList[i].OnMessage(message);
            }
        }

        public struct TimeEvent
        {
            public float time;
            public EventMessageBase e;
        }

        public void AddTimeEvent(float time, EventMessageBase e)
        {
            TimeEvent tmpTimeEvent = new TimeEvent();
            tmpTimeEvent.time = time;
            tmpTimeEvent.e = e;
            TimeEventList.Add(tmpTimeEvent);
        }

        protected void UpdateTimeEvent()
        {
            TimeEvent tmpTimeEvent;
            for (int i = 0; i < TimeEventList.Count; i++)
            {
                // TimeEvent is a struct and the list indexer returns a copy, so the decreased time
                // has to be written back, or it would be lost.
                tmpTimeEvent = TimeEventList[i];
                tmpTimeEvent.time -= Time.deltaTime;
                TimeEventList[i] = tmpTimeEvent;
                if (tmpTimeEvent.time <= 0)
                {
                    OnEventMgr(tmpTimeEvent.e);
                    // After the removal, i-- keeps the entry that shifted into this slot from
                    // being skipped. Example: a delay of 0.5 with frames of 0.2 s fires on the
                    // third update, at -0.1.
                    TimeEventList.RemoveAt(i);
                    i--;
                }
            }
        }

        //Mono中的Update
        public void UpdateEvent()
        {
            UpdateTimeEvent();
        }
    }
}
