/*
 * Runs a producer thread that enqueues five items and then calls Quit, while the test thread
 * drains the queue. Every item must still arrive, in order, although Quit may be called before the
 * consumer has taken them.
 */
using System.Collections.Generic;
using IS.Foundation;
using Xunit;

namespace IS.Foundation.Tests
{
    public class BlockingQueueTests
    {
        [Fact]
        public void HandsOutTheRestAfterQuit()
        {
            // TiffExport: the producer quits after its last tile; the writer still takes every tile.
            var queue = new BlockingQueue<int>(2);
            queue.Start();
            var producer = new System.Threading.Thread(() =>
            {
                for (int i = 1; i <= 5; i++)
                {
                    queue.Enqueue(i);
                }
                queue.Quit();
            });
            producer.Start();
            var taken = new List<int>();
            int item = 0;
            // Dequeue reports through its return value whether it took an item; false ends the
            // loop once the queue has quit and is empty.
            while (queue.Dequeue(ref item))
            {
                taken.Add(item);
            }
            // Join makes sure the producer has finished before the result is checked.
            producer.Join();
            Assert.Equal(new[] { 1, 2, 3, 4, 5 }, taken);
        }
    }
}
