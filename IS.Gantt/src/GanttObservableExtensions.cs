/*
 * Messaging helpers for Gantt items, built on each item's Observable and Observer: items broadcast
 * text messages, subscribe to one another and end transmission. A message carries an empty
 * subject, the text as body, the sender's runtime type, Key and ModelContext, and optional state.
 */
using System;
using IS.Foundation;

namespace IS.Gantt {
    public static class GanttObservableExtensions {

        public static FoundationMessage CreateMessage(this GanttItem item, string subject, string body, object state = null) {
            return new FoundationMessage(subject, body, item.GetType(), item.Key, item.ModelContext, state);
        }

        public static void SayModified(this GanttItem item) {
            item.SayText("Modified");
        }

        public static void SayGoodBye(this GanttItem item) {
            item.SayText("GoodBye");
        }

        public static void SayHello(this GanttItem item, GanttItem observable) {
            // The item's Observer subscribes to the other item's Observable, so the item receives
            // what that one broadcasts.
            item.Observer.Subscribe(observable.Observable);
        }

        public static void Unsubscribe(this GanttItem item, GanttItem observable) {
            if (item != null && !item.IsDisposed) {
                item.Observer.Unsubscribe(observable.Observable);
            }
        }

        public static void SayText(this GanttItem item, string text, object data = null) {
            item.Observable.SendMessage(item.CreateMessage("", text, data));
        }

        public static void SayTextTo(this GanttItem item, GanttItem recipient, string text, object data = null) {
            if (recipient != null && !recipient.IsDisposed) {
                // Delivers straight to the recipient's OnNext instead of broadcasting; a null or
                // disposed recipient gets nothing.
                recipient.OnNext(item.CreateMessage("", text, data));
            }
        }

        public static void EndTransmission(this GanttItem item) {
            item.Observable.SendCompleted();
        }

        public static void UnsubscribeAll(this GanttItem item) {
            item.Observer.UnsubscribeAll();
        }
    }
}
