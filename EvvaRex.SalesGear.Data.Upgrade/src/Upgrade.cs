/*
 * Marks existing work items as no longer loadable by setting CanLoad to false, as the steps of a
 * versioned upgrade in a partial Upgrade class that implements ICommandLine. Each protected
 * Version_ method returns true once its steps finish and lets any exception escape. Most of them
 * call a Block_ helper, which resolves a work-item repository from the Unity container and runs a
 * fixed sequence of blocking routines. The blocking routines shown here query NHibernate for
 * loadable items of a given class and category, sometimes check each item's XML Data, and then
 * save each match with CanLoad false, one at a time. They wrap failures in an Exception that asks
 * the user to contact support and keep the original as the inner exception.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Xml;
using Unity;
using NHibernate;
using NHibernate.Criterion;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Shared;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;

namespace EvvaRex.SalesGear.Data.Upgrade
{
  #region Methods

  public partial class Upgrade : ICommandLine
  {
    #region Fields

    /// <summary>
    /// T-SQL batch that builds one sp_rename statement for each primary key on a user table (type
    /// 'U') and runs them through a cursor, one at a time. For example, a primary key on table
    /// dbo.Customer is renamed to PK_dbo_Customer, whatever its earlier name was.
    /// </summary>
    private const string CleanPrimaryKeys = @"
      declare @sql varchar(1024)
      declare curs cursor for
        select 'EXEC sp_rename ''' + SCHEMA_NAME(tab.schema_id) + '.' + cons.name + ''', ''' + 'PK_' + SCHEMA_NAME(tab.schema_id) + '_' + tab.name + ''', ''OBJECT'''
        from sys.objects cons,sys.objects tab
        where cons.type = 'PK' and cons.parent_object_id=tab.object_id and tab.type='U'
        order by cons.type

      open curs
      fetch next from curs into @sql
      while (@@fetch_status = 0)
      begin
        exec(@sql)
        fetch next from curs into @sql
      end
      close curs
      deallocate curs";

    /// <summary>
    /// sp_msforeachtable runs the quoted statement once per user table, putting each table name in
    /// place of ?. NOCHECK CONSTRAINT all turns off that table's foreign key and check constraints.
    /// </summary>
    private const string
      DisableConstraints = "EXEC sp_msforeachtable \"ALTER TABLE ? NOCHECK CONSTRAINT all\"";

    /// <summary>
    /// WITH CHECK makes SQL Server re-validate existing rows when the constraints are turned back
    /// on, so this statement fails if data written while they were off breaks a constraint.
    /// </summary>
    private const string EnableConstraints = "EXEC sp_msforeachtable \"ALTER TABLE ? WITH CHECK CHECK CONSTRAINT all\"";
    /// <summary>
    /// Container from which every step below resolves its Repository&lt;BaseWorkItem, Guid&gt;;
    /// each step resolves its own instance rather than holding one in a field.
    /// </summary>
    private readonly IUnityContainer _iocContainer;
    private readonly IWaitingService _waitingService;
    private ITransaction _transaction;
    private SqlConnection _connection;

    #endregion

    #region *

    #region 202611.01

    /// <summary>
    /// Runs Block_202611 and reports success. A failure inside the blocking calls surfaces as an
    /// exception, never as a false result. Most of the Version_/Block_ pairs that follow have this
    /// same shape.
    /// </summary>
    protected bool Version_202611141940()
    {
      Block_202611();
      return true;
    }

    private bool Block_202611()
    {
      // The repository is resolved here only to be passed to BlockAllCases. BlockAllIATCases and
      // BlockFinalisor_201809 take no arguments.
      Repository<BaseWorkItem, Guid> repo = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();
      // The calls run in this order. If one throws, the calls after it do not run.
      BlockAllIATCases();
      BlockAllCases(repo);
      BlockFinalisor_201809();

      return true;
    }

    #endregion

    #region 202609.01

    protected bool Version_202609051920()
    {
      Block_202609();
      return true;
    }

    private bool Block_202609()
    {
      Repository<BaseWorkItem, Guid> repo = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();
      BlockAllIATCases();
      BlockAllCases(repo);
      BlockFinalisor_201809();

      return true;
    }

    #endregion

    #region 202605.02

    protected bool Version_202605021900()
    {
      Block_202606();
      return true;
    }

    private bool Block_202606()
    {
      Repository<BaseWorkItem, Guid> repo = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();
      BlockAllIATCases();
      BlockAllCases(repo);
      BlockFinalisor_201809();

      return true;
    }

    #endregion

    #region 202603.03

    protected bool Version_202603141840()
    {
      Block_202603();
      return true;
    }

    private bool Block_202603()
    {
      Repository<BaseWorkItem, Guid> repo = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();
      BlockAllIATCases();
      BlockAllCases(repo);
      BlockFinalisor_201809();

      return true;
    }

    #endregion

    #region 202512.01

    protected bool Version_202512061820()
    {
      Block_202512();
      return true;
    }

    private bool Block_202512()
    {
      Repository<BaseWorkItem, Guid> repo = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();
      BlockAllIATCases();
      BlockAllCases(repo);
      BlockFinalisor_201809();

      return true;
    }

    #endregion

    #region 202511.01

    protected bool Version_202511151800()
    {
      Block_202511();
      return true;
    }

    private bool Block_202511()
    {
      Repository<BaseWorkItem, Guid> repo = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();
      BlockAllIATCases();
      BlockAllCases(repo);
      BlockFinalisor_201809();

      return true;
    }

    #endregion

    #region 202509.01

    protected bool Version_202509061740()
    {
      Block_202509();
      return true;
    }

    private bool Block_202509()
    {
      Repository<BaseWorkItem, Guid> repo = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();
      BlockAllIATCases();
      BlockAllCases(repo);
      BlockFinalisor_201809();

      return true;
    }


    #endregion

    #region 202506.01

    protected bool Version_202506071720()
    {
      Block_202506();
      return true;
    }

    private bool Block_202506()
    {
      Repository<BaseWorkItem, Guid> repo = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();
      BlockAllIATCases();
      BlockAllCases(repo);
      BlockFinalisor_201809();

      return true;
    }


    #endregion

    #region 202504.02

    protected bool Version_202504121700()
    {
      Block_202504();
      return true;
    }

    private bool Block_202504()
    {
      Repository<BaseWorkItem, Guid> repo = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();
      BlockAllIATCases();
      BlockAllCases(repo);
      BlockFinalisor_201809();

      return true;
    }


    #endregion

    #region 202503.01

    protected bool Version_202503081640()
    {
      Block_202503();
      return true;
    }

    private bool Block_202503()
    {
      Repository<BaseWorkItem, Guid> repo = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();
      BlockAllIATCases();
      BlockAllCases(repo);
      BlockFinalisor_201809();

      return true;
    }


    #endregion

    #region 202411.01

    protected bool Version_202411161620()
    {
      Block_202411();
      return true;
    }

    private bool Block_202411()
    {
      Repository<BaseWorkItem, Guid> repo = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();
      BlockAllIATCases();
      BlockAllCases(repo);
      BlockFinalisor_201809();

      return true;
    }


    #endregion

    #region 202409.01

    protected bool Version_202409071600()
    {
      Block_202409();
      return true;
    }

    private bool Block_202409()
    {
      Repository<BaseWorkItem, Guid> repo = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();
      BlockAllIATCases();
      BlockAllCases(repo);
      BlockFinalisor_201809();

      return true;
    }


    #endregion

    #region 202406.01

    protected bool Version_202406081540()
    {
      Block_202406();
      return true;
    }

    private bool Block_202406()
    {
      Repository<BaseWorkItem, Guid> repo = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();
      BlockAllIATCases();
      BlockAllCases(repo);
      BlockFinalisor_201809();

      return true;
    }


    #endregion

    #region 202403.02

    protected bool Version_202403091520()
    {
      Block_202403();
      return true;
    }

    private bool Block_202403()
    {
      Repository<BaseWorkItem, Guid> repo = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();
      BlockAllIATCases();
      BlockAllCases(repo);
      BlockFinalisor_201809();

      return true;
    }


    #endregion

    #region 202311.01

    protected bool Version_202311181500()
    {
      Block_202311();
      return true;
    }

    private bool Block_202311()
    {
      Repository<BaseWorkItem, Guid> repo = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();
      BlockAllIATCases();
      BlockAllCases(repo);
      BlockFinalisor_201809();

      return true;
    }


    #endregion

    #region 202309.02

    protected bool Version_202309021440()
    {
      Block_202309();
      return true;
    }

    private bool Block_202309()
    {
      Repository<BaseWorkItem, Guid> repo = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();
      BlockAllIATCases();
      BlockAllCases(repo);
      BlockFinalisor_201809();

      return true;
    }


    #endregion

    #region 202306.01

    protected bool Version_202306101420()
    {
      Block_202306();
      return true;
    }

    private bool Block_202306()
    {
      Repository<BaseWorkItem, Guid> repo = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();
      BlockAllIATCases();
      BlockAllCases(repo);
      BlockFinalisor_201809();

      return true;
    }


    #endregion

    #region 202303.02

    protected bool Version_202303041400()
    {
      Block_202303();
      return true;
    }

    private bool Block_202303()
    {
      Repository<BaseWorkItem, Guid> repo = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();
      BlockAllIATCases();
      BlockAllCases(repo);
      BlockFinalisor_201809();

      return true;
    }


    #endregion

    #region 202211.01

    protected bool Version_202211201340()
    {
      Block_202211();
      return true;
    }

    private bool Block_202211()
    {
      Repository<BaseWorkItem, Guid> repo = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();
      BlockAllIATCases();
      BlockAllCases(repo);
      BlockFinalisor_201809();

      return true;
    }


    #endregion

    #region 202209.01

    protected bool Version_202209101320()
    {
      Block_202209();
      return true;
    }

    private bool Block_202209()
    {
      Repository<BaseWorkItem, Guid> repo = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();
      BlockAllIATCases();
      BlockAllCases(repo);
      BlockFinalisor_201809();

      return true;
    }


    #endregion

    #region 202206.01

    protected bool Version_202206041300()
    {
      Block_202206();
      return true;
    }

    private bool Block_202206()
    {
      Repository<BaseWorkItem, Guid> repo = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();
      BlockAllIATCases();
      BlockAllCases(repo);
      BlockFinalisor_201809();

      return true;
    }


    #endregion

    #region 202203.01

    protected bool Version_202203121240()
    {
      Block_202203();
      return true;
    }

    private bool Block_202203()
    {
      Repository<BaseWorkItem, Guid> repo = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();
      BlockAllIATCases();
      BlockAllCases(repo);
      BlockFinalisor_201809();

      return true;
    }


    #endregion

    #region 202111.01

    protected bool Version_202111131220()
    {
      Block_202111();
      return true;
    }

    private bool Block_202111()
    {
      Repository<BaseWorkItem, Guid> repo = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();
      BlockAllIATCases();
      BlockAllCases(repo);
      BlockFinalisor_201809();

      return true;
    }

    #endregion

    #region 202109.02

    protected bool Version_202109041200()
    {
      Block_202109();
      return true;
    }

    private bool Block_202109()
    {
      Repository<BaseWorkItem, Guid> repo = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();
      BlockAllIATCases();
      BlockAllCases(repo);
      BlockFinalisor_201809();

      return true;
    }

    #endregion

    #region 202106.02

    protected bool Version_202106191140()
    {
      Block_202106();
      return true;
    }

    private bool Block_202106()
    {
      Repository<BaseWorkItem, Guid> repo = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();
      BlockAllIATCases();
      BlockAllCases(repo);
      BlockFinalisor_201809();

      return true;
    }

    #endregion

    #region 202103.02

    protected bool Version_202103131120()
    {
      Block_202103();
      return true;
    }

    private bool Block_202103()
    {
      Repository<BaseWorkItem, Guid> repo = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();
      BlockAllIATCases();
      BlockAllCases(repo);
      BlockFinalisor_201809();

      return true;
    }

    #endregion

    #region 202011.01

    protected bool Version_202011141100()
    {
      Block_202011();
      return true;
    }

    private bool Block_202011()
    {
      Repository<BaseWorkItem, Guid> repo = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();
      BlockAllIATCases();
      BlockAllCases(repo);
      BlockFinalisor_201809();

      return true;
    }

    #endregion

    #region 202007.01

    protected bool Version_202007041040()
    {
      Block_202007();
      return true;
    }

    private bool Block_202007()
    {
      Repository<BaseWorkItem, Guid> repo = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();
      BlockAllIATCases();
      BlockAllCases(repo);
      BlockFinalisor_201809();

      return true;
    }

    #endregion

    #region 202004.02

    protected bool Version_202004041000()
    {
      Block_202004();
      return true;
    }

    /// <summary>
    /// This block passes the repository to BlockAllCases but does not call BlockAllIATCases, unlike
    /// the blocks listed above it.
    /// </summary>
    private bool Block_202004()
    {
      Repository<BaseWorkItem, Guid> repo = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();
      BlockAllCases(repo);
      BlockFinalisor_201809();

      return true;
    }

    #endregion

    #region 201911.03

    protected bool Version_201911230940()
    {
      Block_201911();
      return true;
    }

    /// <summary>
    /// This block calls BlockAllGLCases with the repository in place of BlockAllCases, then
    /// BlockAllIATCases, then BlockFinalisor_201809.
    /// </summary>
    private bool Block_201911()
    {
      Repository<BaseWorkItem, Guid> repo = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();
      BlockAllGLCases(repo);
      BlockAllIATCases();
      BlockFinalisor_201809();

      return true;
    }

    #endregion

    #region 201911.02

    /// <summary>
    /// Two separate blocking passes in order: all loadable LegacySubmission items first, then the
    /// category-filtered items whose XML carries the matching option value.
    /// </summary>
    protected bool Version_201911160835()
    {
      BlockFinalisor_201907();
      BlockGLSpecialOffer_201907();

      return true;
    }

    /// <summary>
    /// Blocks every LegacySubmission work item that is still loadable. Any failure, including
    /// failing to resolve the repository, is wrapped in the support message below.
    /// </summary>
    private void BlockFinalisor_201907()
    {
      try
      {
        Repository<BaseWorkItem, Guid> repo = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();
        // Restrictions.Eq on "class" limits the NHibernate query to rows mapped as
        // LegacySubmission. Filtering on CanLoad = true skips items already blocked, so a repeat
        // run finds no rows that an earlier run already saved.
        IList<BaseWorkItem> legacyCases = repo.GetByCriteria<BaseWorkItem>(Restrictions.Eq("CanLoad", true),
                                                                           Restrictions.Eq("class", typeof(LegacySubmission)));

        foreach (BaseWorkItem legacyCase in legacyCases)
        {
          // No content check is made here: each loadable legacy submission is blocked and saved on
          // its own.
          legacyCase.CanLoad = false;
          repo.Save(legacyCase, false);
        }
      }
      catch (Exception ex)
      {
        // The original exception stays as InnerException, so the cause of the database or mapping
        // error is kept behind the user-facing text.
        Exception fallOut = new Exception("Unable to block existing Finalisor cases. Please contact a support consultant.", ex);
        throw fallOut;
      }
    }

    /// <summary>
    /// Blocks loadable WorkItem rows in four categories whose XML Data holds an ExerciseOptionType
    /// element with the value SO.
    /// </summary>
    private void BlockGLSpecialOffer_201907()
    {
      // The repository is resolved outside the try, so a resolution failure escapes without the
      // support message that the rest of this method adds.
      Repository<BaseWorkItem, Guid> repo = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();

      try
      {
        // The category alternatives are OR-ed with each other and AND-ed with the CanLoad and
        // class restrictions. The class restriction matches only rows mapped as exactly WorkItem.
        IList<WorkItem> cases = repo.GetByCriteria<WorkItem>(
          Restrictions.Eq("Category", CategoryInfos.Items["GLT_SA"]) ||
          Restrictions.Eq("Category", CategoryInfos.Items["GLT_NAM"]) ||
           Restrictions.Eq("Category", CategoryInfos.Items["PKG_NAM"]) ||
          Restrictions.Eq("Category", CategoryInfos.Items["PKG_SA"]),
          Restrictions.Eq("CanLoad", true),
          Restrictions.Eq("class", typeof(WorkItem)));

        foreach (WorkItem item in cases)
        {
          // Each item's Data is read as a string and parsed into a new XmlDocument for each item.
          string data = item.Data.AsString;
          XmlDocument xmlDoc = new XmlDocument();
          // A null XmlResolver stops the parser from fetching external DTDs or entities that the
          // stored XML might reference.
          xmlDoc.XmlResolver = null;

          // Items with null or empty Data are left loadable. Malformed XML makes LoadXml throw,
          // which ends the whole pass through the catch below.
          if (!string.IsNullOrEmpty(data))
          {
            xmlDoc.LoadXml(data);
            // "//" finds ExerciseOptionType elements at any depth, so one item may yield several
            // nodes to check.
            XmlNodeList nodes = xmlDoc.SelectNodes("//ExerciseOptionType");
            foreach (XmlNode node in nodes)
            {
              // The comparison is exact and case-sensitive after trimming: " SO " matches, but
              // "so" or "SOX" do not.
              if (node.InnerText.Trim() == "SO")
              {
                item.CanLoad = false;
                repo.Save(item, false);
                // One matching node is enough to block the item, and the break keeps it from being
                // saved more than once.
                break;
              }
            }
          }
        }
      }
      catch (Exception ex)
      {
        // Wrapping keeps the parse or save error as InnerException.
        throw new Exception("Unable to block existing cases for GREENLIGHT Special Offer. Please contact a support consultant.", ex);
      }
    }

    #endregion

    #region 201911.01

    /// <summary>
    /// Four blocking passes run in order. An exception from any one of them stops the remaining
    /// ones from running.
    /// </summary>
    protected bool Version_201911160805()
    {
      BlockFinalisor_201904();
      BlockOptimal_201904();
      BlockFlexible_201904();
      BlockMaxInvTransfers_201904();
      return true;
    }

    /// <summary>
    /// Blocks all loadable LegacySubmission items, in the same way as BlockFinalisor_201907.
    /// </summary>
    private void BlockFinalisor_201904()
    {
      try
      {
        Repository<BaseWorkItem, Guid> repo = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();
        // The class restriction is applied through NHibernate's discriminator, so other
        // BaseWorkItem subclasses are not returned.
        IList<BaseWorkItem> items = repo.GetByCriteria<BaseWorkItem>(Restrictions.Eq("CanLoad", true), Restrictions.Eq("class", typeof(LegacySubmission)));

        foreach (BaseWorkItem item in items)
        {
          item.CanLoad = false;
          repo.Save(item, false);
        }
      }
      catch (Exception ex)
      {
        Exception fallOut = new Exception("Unable to block existing Finalisor cases. Please contact a support consultant.", ex);
        throw fallOut;
      }
    }

    /// <summary>
    /// Blocks loadable WorkItem rows in two categories whose XML has a Product element carrying all
    /// three listed attribute values.
    /// </summary>
    private void BlockOptimal_201904()
    {
      try
      {
        Repository<BaseWorkItem, Guid> repo = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();
        // The category lookups go through CategoryInfos.Items by key. The result is OR-ed across
        // the two categories and AND-ed with CanLoad = true and the exact WorkItem class.
        IList<WorkItem> items = repo.GetByCriteria<WorkItem>(Restrictions.Eq("Category", CategoryInfos.Items["IAT_SA"]) ||
                                                             Restrictions.Eq("Category", CategoryInfos.Items["MAXINV_SA"]),
                                                             Restrictions.Eq("CanLoad", true),
                                                             Restrictions.Eq("class", typeof(WorkItem)));
        foreach (WorkItem item in items)
        {
          string data = item.Data.AsString;
          XmlDocument xdoc = new XmlDocument();
          xdoc.XmlResolver = null;
          // A null or empty Data is skipped and stays loadable. Malformed XML throws and fails
          // the whole step through the catch below.
          if (string.IsNullOrEmpty(data))
            continue;
          xdoc.LoadXml(data);

          // All three attributes must match exactly. For example, a Product with
          // ProductCode="OPTIINV", License="LIFE" and SellType="RA" blocks the item, while the
          // same product with SellType="STANDALONE" leaves it loadable.
          if (xdoc.SelectSingleNode("//Product[@ProductCode=\"OPTIINV\" and @License=\"LIFE\" and @SellType=\"RA\"]") != null)
          {
            item.CanLoad = false;
            repo.Save(item, false);
          }
        }
      }
      catch (Exception ex)
      {
        Exception fallOut = new Exception("Unable to block existing Optimal cases. Please contact a support consultant.", ex);
        throw fallOut;
      }
    }

    /// <summary>
    /// Checks the same two categories as BlockOptimal_201904, but blocks items that match any one
    /// of six Product attribute combinations.
    /// </summary>
    private void BlockFlexible_201904()
    {
      try
      {
        Repository<BaseWorkItem, Guid> repo = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();
        IList<WorkItem> items = repo.GetByCriteria<WorkItem>(Restrictions.Eq("Category", CategoryInfos.Items["IAT_SA"]) ||
                                                             Restrictions.Eq("Category", CategoryInfos.Items["MAXINV_SA"]),
                                                             Restrictions.Eq("CanLoad", true),
                                                             Restrictions.Eq("class", typeof(WorkItem)));
        foreach (WorkItem item in items)
        {
          string data = item.Data.AsString;
          XmlDocument xdoc = new XmlDocument();
          xdoc.XmlResolver = null;
          // As in BlockOptimal_201904, empty Data is skipped and malformed XML aborts the pass
          // through the catch.
          if (string.IsNullOrEmpty(data))
            continue;
          xdoc.LoadXml(data);

          // The six XPath tests are OR-ed, and each needs its code, sell type and license to match
          // together. For example, ProductCode="FLEXINV" with SellType="STANDALONE" and
          // License="LIFE" matches none of them, since the first test requires LISP and the second
          // requires RA.
          if (xdoc.SelectSingleNode("//Product[@ProductCode=\"FLEXINV\" and @SellType=\"STANDALONE\" and @License=\"LISP\"]") != null ||
            xdoc.SelectSingleNode("//Product[@ProductCode=\"FLEXINV\" and @SellType=\"RA\" and @License=\"LIFE\"]") != null ||
            xdoc.SelectSingleNode("//Product[@ProductCode=\"FLEXINV_ELEVATOR\" and @SellType=\"STANDALONE\" and @License=\"LIFE\"]") != null ||
            xdoc.SelectSingleNode("//Product[@ProductCode=\"FLEXINV_RA_ELEVATOR\" and @SellType=\"RA\" and @License=\"LIFE\"]") != null ||
            xdoc.SelectSingleNode("//Product[@ProductCode=\"FLEXINV_ED\" and @SellType=\"STANDALONE\" and @License=\"LISP\"]") != null ||
            xdoc.SelectSingleNode("//Product[@ProductCode=\"FLEXINV_ED_ELEVATOR\" and @SellType=\"STANDALONE\" and @License=\"LIFE\"]") != null)
          {
            item.CanLoad = false;
            repo.Save(item, false);
          }
        }
      }
      catch (Exception ex)
      {
        Exception fallOut = new Exception("Unable to block existing Flexible (including Xtra) cases. Please contact a support consultant.", ex);
        throw fallOut;
      }
    }

    /// <summary>
    /// Blocks every loadable WorkItem in a single category without looking at its XML Data.
    /// </summary>
    private void BlockMaxInvTransfers_201904()
    {
      try
      {
        Repository<BaseWorkItem, Guid> repo = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();
        // The filter is a single category, AND-ed with CanLoad = true and the exact WorkItem
        // class.
        IList<WorkItem> items = repo.GetByCriteria<WorkItem>(Restrictions.Eq("Category", CategoryInfos.Items["MAXINV_TRANSFER_SA"]),
                                                             Restrictions.Eq("CanLoad", true),
                                                             Restrictions.Eq("class", typeof(WorkItem)));
        foreach (WorkItem item in items)
        {
          // Each item is saved on its own as soon as it is changed, so an exception partway
          // through ends the pass after the items already saved.
          item.CanLoad = false;
          repo.Save(item, false);
        }
      }
      catch (Exception ex)
      {
        Exception fallOut = new Exception("Unable to block existing Max Investment Transfer cases. Please contact a support consultant.", ex);
        throw fallOut;
      }
    }

    #endregion

    #region 201806.03

    /// <summary>
    /// Unlike the later steps, this one resolves the repository itself and hands it to the blocking
    /// routine.
    /// </summary>
    protected bool Version_201806081620()
    {
      Repository<BaseWorkItem, Guid> repo = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();
      BlockFinalisor_June2018(repo);
      return true;
    }

    /// <summary>
    /// Blocks all loadable LegacySubmission items using the repository it is given. Only the query
    /// and the saves are inside the try.
    /// </summary>
    private void BlockFinalisor_June2018(Repository<BaseWorkItem, Guid> repo)
    {
      try
      {
        // Same criteria as the other Finalisor passes: CanLoad true and the LegacySubmission class
        // mapping.
        IList<BaseWorkItem> items = repo.GetByCriteria<BaseWorkItem>(Restrictions.Eq("CanLoad", true), Restrictions.Eq("class", typeof(LegacySubmission)));

        foreach (BaseWorkItem item in items)
        {
          item.CanLoad = false;
          repo.Save(item, false);
        }
      }
      catch (Exception ex)
      {
        // The message matches the other Finalisor passes, so the inner exception is the only way
        // to tell which step failed.
        Exception fallOut = new Exception("Unable to block existing Finalisor cases. Please contact a support consultant.", ex);
        throw fallOut;
      }
    }

    #endregion

    #endregion
  }

  #endregion
}
