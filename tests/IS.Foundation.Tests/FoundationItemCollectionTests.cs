/*
 * Tests FoundationItemCollection, a keyed collection of items bound to an IModelContext. It covers
 * change tracking of added, removed and updated keys, ownership of items on removal, duplicate
 * keys and key changes. It also covers binary serialization with the context passed back in, XML
 * round trips of free-form properties, and ActiveLink lookups. Model is a minimal context whose
 * ResolveItem looks keys up in its one Items collection.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using IS.Foundation;
using Xunit;

namespace IS.Foundation.Tests
{
    public class FoundationItemCollectionTests
    {
        #region Test doubles

        /// <summary>
        /// Serializable, with the protected serialization constructor BinaryFormatter uses to
        /// rebuild it. CleanUps counts how often the collection cleaned this item up.
        /// </summary>
        [Serializable]
        public class Item : FoundationItemTextProperties, IActiveLinkTarget
        {
            public int CleanUps;

            public Item(IModelContext context) : base(context) { }

            protected Item(SerializationInfo info, StreamingContext context) : base(info, context) { }

            public override void CleanUp()
            {
                CleanUps++;
                base.CleanUp();
            }
        }

        [Serializable]
        public class ItemCollection : FoundationItemCollection<Item>
        {
            public ItemCollection() { }

            public ItemCollection(IModelContext context, bool disposeItemsOnRemove) : base(context, disposeItemsOnRemove) { }
        }

        public class Model : IModelContext
        {
            public ItemCollection Items;

            public string ControllerStatus => "Interactive";

            public object ParentController => null;

            /// <summary>
            /// Ignores the type and searches Items by key.
            /// </summary>
            public IActiveLinkTarget ResolveItem(Type type, string key) => Items.FindItemByKey(key);
        }

        private static Model NewModel()
        {
            var model = new Model();
            // true makes the collection own its items, so removal disposes and cleans them up.
            // TrackChanges fills the added, removed and updated key lists.
            model.Items = new ItemCollection(model, true) { TrackChanges = true };
            return model;
        }

        #endregion

        [Fact]
        public void EditingTheModelReportsAddedRemovedAndUpdatedKeysUntilReset()
        {
            var model = NewModel();
            // Items created without a context take the collection's context once added, as c shows
            // below.
            var a = new Item(null) { Text = "a" };
            var b = new Item(null) { Text = "b" };
            model.Items.AddRange(new[] { a, b });
            // Clears the key lists so that only the edits below are counted.
            model.Items.ResetModified();

            var c = new Item(null) { Text = "c" };
            model.Items.Add(c);
            model.Items.Remove(b.Key);
            // Changing a property of an item already in the collection records its key as updated.
            a.Description = "changed";

            Assert.Same(model, c.ModelContext);
            Assert.Equal(new[] { c.Key }, model.Items.ItemKeysAdded);
            Assert.Equal(new[] { b.Key }, model.Items.ItemKeysRemoved);
            Assert.Equal(new[] { a.Key }, model.Items.ItemKeysUpdated);
            Assert.True(b.IsDisposed);
            Assert.Equal(1, b.CleanUps);
            Assert.True(model.Items.Modified);

            model.Items.ResetModified();
            Assert.False(model.Items.Modified);
            Assert.Empty(model.Items.ItemKeysAdded);
            Assert.Empty(model.Items.ItemKeysRemoved);
        }

        [Fact]
        public void AnItemWhoseKeyIsPresentIsNotAdded()
        {
            var model = NewModel();
            var a = new Item(null);
            model.Items.Add(a);

            // AddIfNotExist returns false for a key already present. A plain Add of that key is
            // ignored as well, leaving the first item in place.
            Assert.False(model.Items.AddIfNotExist(new Item(null) { Key = a.Key }));
            model.Items.Add(new Item(null) { Key = a.Key });

            Assert.Single(model.Items);
            Assert.Same(a, model.Items.FindItemByKey(a.Key));
        }

        [Fact]
        public void ItemsTheCollectionDoesNotOwnAreNeitherCleanedUpNorDisposed()
        {
            var model = NewModel();
            var a = new Item(model);
            // With false the collection does not own its items, so Clear neither disposes them nor
            // calls CleanUp.
            var view = new ItemCollection(model, false) { a };

            view.Clear();

            Assert.False(a.IsDisposed);
            Assert.Equal(0, a.CleanUps);
        }

        [Fact]
        public void ChangeItemKeyRenamesTheItemAndItsEntry()
        {
            var model = NewModel();
            var a = new Item(null);
            model.Items.Add(a);
            string oldKey = a.Key;

            // Updates both the item's Key and the collection's lookup entry, so the old key is no
            // longer found.
            model.Items.ChangeItemKey(a, "new");

            Assert.Equal("new", a.Key);
            Assert.Same(a, model.Items["new"]);
            Assert.False(model.Items.ContainsKey(oldKey));
        }

        [Fact]
        public void BinarySnapshotRestoresItemsKeysAndContext()
        {
            var model = NewModel();
            var a = new Item(null) { Text = "a" };
            a.SetProperty("Cost", "12");
            model.Items.Add(a);

            var stream = new MemoryStream();
            // The deserializing formatter carries the model as StreamingContext.Context, and both
            // the collection and its restored items take it as their ModelContext.
            new BinaryFormatter(null, new StreamingContext(StreamingContextStates.Other)).Serialize(stream, model.Items);
            stream.Position = 0;
            var copy = (ItemCollection)new BinaryFormatter(null, new StreamingContext(StreamingContextStates.Other, model)).Deserialize(stream);

            Item restored = copy.FindItemByKey(a.Key);
            Assert.NotSame(a, restored);
            Assert.Equal("a", restored.Text);
            Assert.Equal("12", restored.GetProperty("Cost"));
            Assert.Same(model, restored.ModelContext);
            Assert.Same(model, copy.ModelContext);
            // The restored item's key is reported as added.
            Assert.Equal(new[] { a.Key }, copy.ItemKeysAdded);
        }

        [Fact]
        public void PropertiesSurviveTheirXmlForm()
        {
            var a = new Item(null);
            // Values come back as strings, so 12.5 reads as "12.5", and XML special characters
            // survive. An item with no properties gives null XML.
            a.SetProperty("Cost", 12.5);
            a.SetProperty("Owner", "<Anna & Bo>");

            var b = new Item(null);
            b.SetPropertiesXML(a.GetPropertiesXML());

            Assert.Equal("12.5", b.GetProperty("Cost"));
            Assert.Equal("<Anna & Bo>", b.GetProperty("Owner"));
            Assert.Null(new Item(null).GetPropertiesXML());
        }

        [Fact]
        public void AnActiveLinkLooksTheKeyUpAgainOnceItsItemIsGone()
        {
            var model = NewModel();
            var a = new Item(null);
            model.Items.Add(a);
            // The link looks its key up again on each access: after removal it gives null, and
            // once a new item with the same key is added it returns that item.
            var link = new ActiveLink<Item>(model, a.Key);
            Assert.Same(a, link.Item);

            model.Items.Remove(a);
            Assert.Null(link.Item);

            var again = new Item(null) { Key = a.Key };
            model.Items.Add(again);
            Assert.Same(again, link.Item);
        }
    }
}
