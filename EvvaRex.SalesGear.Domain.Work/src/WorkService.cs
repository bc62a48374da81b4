/*
 * Persists work items through the base repository and resolves every other helper from the Unity
 * container at call time. Importing and cloning share a path: deserialize, merge and save the
 * intermediary and parties, take the next work number, save, evict the graph, and reload by Id, so
 * callers get a fresh instance. Import also checks the version and broker type, and asks before
 * replacing a matching item.
 */
using System;
using System.Collections.Generic;
using System.IO;
using NHibernate.Criterion;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Data;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Core.Utils;
using Unity;
using EvvaRex.SalesGear.Domain.Work.Properties;

namespace EvvaRex.SalesGear.Domain.Work
{
	public class WorkService : Service<BaseWorkItem, Guid>, IWorkService
	{
        /// <summary>
        /// Used as a service locator: each method resolves its collaborators when it runs, so they
        /// must be registered by then.
        /// </summary>
        private readonly IUnityContainer _iocContainer;

		#region Constructors

        public WorkService(IRepository<BaseWorkItem, Guid> repository, IUnityContainer iocContainer)
            : base(repository)
		{
            _iocContainer = iocContainer;
		}

		#endregion

		#region IWorkService Members

		/// <summary>
		/// Maps the kind to a container-built type: Submission gives LegacySubmission and Quotation
		/// gives WorkItem. Any other value, such as a cast integer, throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		public BaseWorkItem NewWorkItem(WorkKind kind)
		{
			switch (kind)
			{
				case WorkKind.Submission:
					return _iocContainer.Resolve<LegacySubmission>();

				case WorkKind.Quotation:
					return _iocContainer.Resolve<WorkItem>();

				default:
					throw new ArgumentOutOfRangeException("kind");
			}
		}

        /// <summary>
        /// Matches on the intermediary's Id, the description and the category. It returns a hit
        /// only when exactly one item matches, so zero or several matches both count as no existing
        /// item.
        /// </summary>
        private BaseWorkItem Find(Intermediary.Intermediary intermediary, string description, int workNumber, CategoryInfo category)
		{
            IList<BaseWorkItem> list = Repository.GetByCriteria(Restrictions.Eq("PrimaryIntermediary.Id", intermediary.Id)
                , Restrictions.Eq("Description", description)
                , Restrictions.Eq("Category", category));

			if (list.Count != 1)
			{
				return null;
			}

			return list[0];
		}

        /// <summary>
        /// Returns null whenever the import is refused or the user declines to overwrite. Otherwise
        /// it returns a freshly loaded copy of the saved item, not the deserialized object.
        /// </summary>
        public BaseWorkItem LoadFromDisc(string path)
        {
            // The current directory is restored in finally, on early null returns and on
            // exceptions alike.
            var oldDirectory = Directory.GetCurrentDirectory();
            try
            {
                BaseWorkItem item;
                
                using (var reader = new StreamReader(path))
                {
                    var objs = _iocContainer.Resolve<ObjectUtilities<BaseWorkItem>>();
                    item = objs.DeSerializeFromStream(reader);
                }


                Repository.CleanIds(item);

                //lookup and resolve intermediaries
                var activeFintercDB = _iocContainer.Resolve<IntermediaryService>();

                // Prefer the local intermediary with the same code; if there is none, the
                // deserialized one stays and is merged and saved further down.
                var obj = activeFintercDB.GetByCode(item.PrimaryIntermediary.Code);

                if(obj != null)
                    item.PrimaryIntermediary = obj;
                    

                BaseWorkItem existing = Find(item.PrimaryIntermediary, item.Description, item.WorkNumber, item.Category);

                var messagingService = _iocContainer.Resolve<IMessagingService>();
                if (string.IsNullOrEmpty(item.VersionNumber)) 
                {
                    messagingService.Show("The submission being imported is from a previous version of Front Office and is not supported by the current version (" + Settings.Default.BuildVersion + ").", MessageType.Error);
                    return null;
                }
                else 
                {
                    var importVersionNumber = item.VersionNumber.ToString();
                    var currentVersionNumber = Settings.Default.BuildVersion;

                    int nthIndexImport = GetNthIndex(importVersionNumber, '.', 2);
                    importVersionNumber = importVersionNumber.Substring(0, nthIndexImport);

                    int nthIndexCurrent = GetNthIndex(currentVersionNumber, '.', 2);
                    currentVersionNumber = currentVersionNumber.Substring(0, nthIndexCurrent);

                    if(importVersionNumber != currentVersionNumber)
                    {
                        messagingService.Show("The submission being imported is from Front Office Version (" + item.VersionNumber.ToString() + ") and is not supported by the current version (" + Settings.Default.BuildVersion + ").", MessageType.Error);
                        return null;
                    }
                }

                // Bank brokers whose sales office has no bank broker type are refused with a
                // message.
                if(item.PrimaryIntermediary.SalesOffice.BrokerType == EvvaRex.SalesGear.Domain.Intermediary.Info.BrokerTypes.Bank)
                {
                    if (item.PrimaryIntermediary.SalesOffice.BankBrokerType == null)
                    {
                        messagingService.Show("The Bank Broker Type for " + item.PrimaryIntermediary.FullName +
                            " is no longer supported by Front Office.  This quotation cannot be loaded.");

                        return null;
                    }
                }

                // When a matching item exists, declining the prompt returns null with nothing
                // changed. Accepting deletes the existing item before any of the import is saved.
                if (existing != null &&
                    !messagingService.Ask(String.Empty, "Overwrite?", item.Description + " already exists. Do you want to overwrite?")
                   )
                {
                    return null;
                }


                if (existing != null)
                {
                    Delete(existing);
                }


                var intRepo = _iocContainer.Resolve<IRepository<Intermediary.Intermediary, Guid>>();
                // Merge attaches the intermediary to the session, and the result must replace the
                // reference before saving: set to null first, as the result equals it by Id.
                var merged = intRepo.Merge(item.PrimaryIntermediary);
                item.PrimaryIntermediary = null;
                item.PrimaryIntermediary = merged;
                
                intRepo.Save(item.PrimaryIntermediary, true);
                //NOTE:This evicts Root intermediary and causes error, action is to retrieve again
                item.PrimaryIntermediary = intRepo.GetById(item.PrimaryIntermediary.Id);

                //lookup and resolve all intermediaries that are used as channels
                for(int i = item.Intermediaries.Count -1; i > -1; i--)
                {
                    // Channel intermediaries are swapped for local records by code; unknown ones
                    // are merged, and the attached result replaces them and is saved.
                    var imed = item.Intermediaries[i];
                    var d = activeFintercDB.GetByCode(imed.Code);
                    if(d != null)
                    {
                        item.Intermediaries[i] = d;
                    }
                    else
                    {
                        item.Intermediaries[i] = intRepo.Merge(imed);
                        intRepo.Save(item.Intermediaries[i], true);
                    }
                }

                var partyRepo = _iocContainer.Resolve<IRepository<PartyCore, Guid>>();

                // Every party, and each of its related parties, loses ExternalId and
                // ExternalSystem. Related parties are merged and saved before the party that
                // refers to them. The merged results are not put back into item.Parties.
                foreach (PartyCore core in item.Parties)
                {
                    core.ExternalId = null;
                    core.ExternalSystem = null;

                    for (int i = 0; i < core.Relationships.Count; i++)
                    {
                        Relationship relationship = core.Relationships[i];
                        relationship.RelatedParty.ExternalId = null;
                        relationship.RelatedParty.ExternalSystem = null;

                        partyRepo.Save(partyRepo.Merge(relationship.RelatedParty), true);
                    }

                    partyRepo.Save(partyRepo.Merge(core), true);
                }

                // The category is swapped for the shared CategoryInfos entry with the same Id,
                // cleared to null first as with the intermediary above.
                CategoryInfo catInfo = item.Category;
                item.Category = null;
                item.Category = CategoryInfos.Items[catInfo.Id];

                item.CanLoad = true;

                // The imported work number is dropped for the next free one, so an import never
                // keeps its original number.
                item.WorkNumber = NextWorkItemNumber();
         
                if (item.Id != Guid.Empty)
                {
                    Repository.Merge(item);
                }

                Repository.SaveOnly(item, true); //DON'T CascadeAll - messes up UserProfiles!!!!


                
                //evict item + children
                Guid id = item.Id;

                // With the Id kept, the item, its primary intermediary, its parties and its
                // channel intermediaries are evicted, so that GetById does not hand back the
                // session's cached instances.
                Repository.Evict(item);

                intRepo.Evict(item.PrimaryIntermediary);

                foreach (PartyCore party in item.Parties)
                {
                    partyRepo.Evict(party);
                }
                
                foreach (Intermediary.Intermediary imed in item.Intermediaries)
                {
                    intRepo.Evict(imed);
                }
                
                return Repository.GetById(id, true);
            }
            finally
            {
                Directory.SetCurrentDirectory(oldDirectory);
            }


        }

        /// <summary>
        /// Returns the index of the n-th occurrence of t in s, or -1 when there are fewer. For
        /// example, with 3.4.12, a dot and n = 2, the count reaches 2 at index 3. An n of zero or
        /// less never matches and gives -1.
        /// </summary>
        private int GetNthIndex(string s, char t, int n)
        {
            int count = 0;
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == t)
                {
                    count++;
                    if (count == n)
                    {
                        return i;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Copies an item through a serialize-and-read round trip in a temporary file, then follows
        /// the import's merge, numbering, save and reload steps. It runs no version, broker or
        /// overwrite checks, and leaves channel intermediaries as deserialized.
        /// </summary>
        public BaseWorkItem Clone(BaseWorkItem workItem)
        {
            BaseWorkItem copy;

            // GetTempFileName creates an empty file on disk; finally deletes it even if
            // serializing or reading throws.
            string tempFile = Path.GetTempFileName();


            try
            {

                var objs = _iocContainer.Resolve<ObjectUtilities<BaseWorkItem>>();

                // The writer is disposed, which flushes the file, before the reader opens it;
                // reading first would see an incomplete file.
                using (var writer = new StreamWriter(tempFile)) Repository.SerializeToStream(workItem, writer);
                using (var reader = new StreamReader(tempFile)) copy = objs.DeSerializeFromStream(reader);
            }
            finally
            {
                File.Delete(tempFile);
            }


            var intRepo = _iocContainer.Resolve<IRepository<Intermediary.Intermediary, Guid>>();

            // The merged intermediary equals the copy's by Id, so the reference is cleared first for it to be replaced.
            var merged = intRepo.Merge(copy.PrimaryIntermediary);
            copy.PrimaryIntermediary = null;
            copy.PrimaryIntermediary = merged;
            intRepo.Save(copy.PrimaryIntermediary, true);
            copy.PrimaryIntermediary = intRepo.GetById(copy.PrimaryIntermediary.Id);


            var partyRepo = _iocContainer.Resolve<IRepository<PartyCore, Guid>>();

            foreach (PartyCore party in copy.Parties)
            {
                // The copy's party is detached: the merged one is saved, as on loading from disc.
                partyRepo.Save(partyRepo.Merge(party), true);
            }

            Repository.CleanIds(copy);
            copy.WorkNumber = NextWorkItemNumber();
            copy.SaveDate = DateTime.Now;

            // The category comes from the source item rather than the deserialized copy, and is
            // cleared to null first like the intermediary.
            copy.Category = null;
            copy.Category = workItem.Category;

            copy.CanLoad = true;

            Repository.SaveOnly(copy, true); //DON'T CascadeAll - messes up UserProfiles!!!!

            //evict copy + children
            Guid id = copy.Id;

            Repository.Evict(copy);

            intRepo.Evict(copy.PrimaryIntermediary);

            foreach (PartyCore party in copy.Parties)
            {
                partyRepo.Evict(party);
            }

            return Repository.GetById(id, true);
        }

        public void SaveToDisc(BaseWorkItem item, string path)
		{
            //set extension manually based on DefaultExportExtension if there isn't an extension in the input
            if (!Path.HasExtension(path))
            {
                // A path without an extension gets the item's DefaultExportExtension, or .fo when
                // that is null: quote becomes quote.xml for an extension of xml, and otherwise
                // quote.fo.
                path += item.DefaultExportExtension != null ? "."+ item.DefaultExportExtension : ".fo";
            }

            // An item without a version number is refused with a message and nothing is written,
            // since LoadFromDisc would reject it anyway.
            if (string.IsNullOrEmpty(item.VersionNumber))
            {
                var messagingService = _iocContainer.Resolve<IMessagingService>();
                messagingService.Show("The submission does not have Front Office version number and cannot be saved.", MessageType.Error);
                return;
            }

            using (var writer = new StreamWriter(path))
            {
                Repository.SerializeToStream(item, writer);
            }
		}

        public IEntityCollection<BaseWorkItem> GetAllByIntermediary(Intermediary.Intermediary intermediary)
		{
			return new BindingBag<BaseWorkItem>(Repository.GetByCriteria(Restrictions.Eq("PrimaryIntermediary", intermediary)));
		}

        public BaseWorkItem GetByQuoteNumber(int quoteNumber)
		{
            return Repository.GetUniqueByQuery("FROM BaseWorkItem WHERE WorkNumber = :workNumber", quoteNumber);
		}

        /// <summary>
        /// Reads the highest stored work number and adds one: with 41 stored, the result is 42.
        /// Nothing is reserved, so two calls made before either item is saved return the same
        /// number.
        /// </summary>
        public int NextWorkItemNumber()
        {
            var nextValue = Repository.ExecuteScalar<int>("select max(workItem.WorkNumber) from EvvaRex.SalesGear.Domain.Work.WorkItems.BaseWorkItem workItem");

            nextValue = nextValue + 1;

            return nextValue;

        }

		#endregion
	}
}
