/*
 * Checks that entities saved to XML load back with their values and an unchanged status, and how
 * property changes are tracked afterwards. Contact has three read-write properties and a read-only
 * Greeting. Preferences holds an ArrayList of DictionaryEntry values and goes through
 * EntityDumpHelper rather than ObjectUtils. Every test writes to the same temporary file, which
 * Dispose removes.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml;
using Xunit;
using ZalmeLin.Framework;
using ZalmeLin.Framework.DataFlow;
using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.Tests.Framework.Data
{
	public class EntityXmlTests : IDisposable
	{
		public class Contact : AbstractEntity
		{
			private string name;
			private int visits;
			private bool active;

			public string Name
			{
				get { return name; }
				set { name = value; }
			}

			public int Visits
			{
				get { return visits; }
				set { visits = value; }
			}

			public bool Active
			{
				get { return active; }
				set { active = value; }
			}

			/// <summary>
			/// Has a getter only, so it is not written to the file.
			/// </summary>
			public string Greeting
			{
				get { return "Hello " + name; }
			}
		}

		public class Preferences : EntityObject
		{
			private ArrayList entries = new ArrayList();

			public ArrayList Entries
			{
				get { return entries; }
				set { entries = value; }
			}
		}

		private string fileName = Path.GetTempFileName();

		public void Dispose()
		{
			File.Delete(fileName);
		}

		[Fact]
		public void SavedEntityIsReadBackFromXml()
		{
			Contact saved = new Contact();
			saved.Name = "Ann";
			saved.Visits = 3;
			saved.Active = true;
			ObjectUtils.SaveEntityToFile(saved, fileName);

			Contact read = new Contact();
			ObjectUtils.LoadEntityFromFile(read, fileName);

			Assert.Equal("Ann", read.Name);
			Assert.Equal(3, read.Visits);
			Assert.True(read.Active);
			// A freshly loaded entity counts as Identical and unchanged.
			Assert.Equal(EntityStatus.Identical, read.Status);
			Assert.False(read.IsChanged);
		}

		[Fact]
		public void OnlyPropertiesWithGetterAndSetterAreStored()
		{
			Contact saved = new Contact();
			saved.Name = "Ann";
			ObjectUtils.SaveEntityToFile(saved, fileName);

			XmlDocument document = new XmlDocument();
			document.Load(fileName);
			Assert.Equal(1, document.GetElementsByTagName("Name").Count);
			Assert.Equal(0, document.GetElementsByTagName("Greeting").Count);
			// Status is not written, even though the entity exposes it.
			Assert.Equal(0, document.GetElementsByTagName("Status").Count);
		}

		[Fact]
		public void ChangedPropertyMarksEntityUpdated()
		{
			Contact contact = new Contact();
			contact.Name = "Ann";
			ObjectUtils.SaveEntityToFile(contact, fileName);
			ObjectUtils.LoadEntityFromFile(contact, fileName);

			contact.Visits = 4;

			Assert.Equal(EntityStatus.Updated, contact.Status);
			// The identical value is the one loaded: Visits was 0 when saved, so after the change
			// to 4 it still reports 0.
			Assert.Equal(0, contact.GetIdenticalPropertyValue("Visits"));

			Contact clone = (Contact)contact.Clone();
			clone.Name = "Bob";
			ObjectUtils.SaveEntityToFile(clone, fileName);
			// Changing and saving the clone leaves the original's recorded value "Ann" untouched.
			Assert.Equal("Ann", contact.GetIdenticalPropertyValue("Name"));
		}

		[Fact]
		public void EqualContactsFindEachOtherInAHashtable()
		{
			Contact ann = new Contact();
			ann.Name = "Ann";
			ann.Visits = 3;
			Contact sameAnn = (Contact)ann.Clone();
			Hashtable visitsByContact = new Hashtable();
			visitsByContact[ann] = 3;

			// Equality goes by property values, so a clone with the same values is found as a key.
			Assert.Equal(ann, sameAnn);
			Assert.True(visitsByContact.ContainsKey(sameAnn));
			ann.Visits = 4;
			// The key was stored while Visits was 3; finding it after the change to 4 requires the
			// hash code not to shift with Visits.
			Assert.True(visitsByContact.ContainsKey(ann));
		}

		[Fact]
		public void SavedEntryWithoutValueIsReadBackWithItsKey()
		{
			Preferences saved = new Preferences();
			// A null value must survive the round trip with its key intact.
			saved.Entries.Add(new DictionaryEntry("Colour", null));
			saved.Entries.Add(new DictionaryEntry("Size", "Large"));
			EntityDumpHelper.SaveObject(saved, fileName);

			Preferences read = new Preferences();
			EntityDumpHelper.LoadObject(read, fileName);

			Assert.Equal(2, read.Entries.Count);
			Assert.Equal("Colour", ((DictionaryEntry)read.Entries[0]).Key);
			Assert.Null(((DictionaryEntry)read.Entries[0]).Value);
			Assert.Equal("Large", ((DictionaryEntry)read.Entries[1]).Value);
		}
	}
}
