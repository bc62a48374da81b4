/*
 * Finds every concrete CodeCore subclass in this assembly, resolves and loads each through the
 * Unity container, and keeps them sorted by description. Update copies an external code file into
 * the data directory and checks that today falls in the file's effective week. It then reads each
 * code's string from its INI section and collects the descriptions of codes left invalid. Save
 * writes the current code strings and a seven-day effective window in the same INI layout. The
 * command-line hook sends .omqc files to Update before logon.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Reflection;
using System.Collections.Generic;

using Microsoft.Win32;

using Unity;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Utils;

using EvvaRex.SalesGear.Core.Codes;
using EvvaRex.SalesGear.Domain.Intermediary.Info;

namespace EvvaRex.SalesGear.Reference.Work
{
    public class CodeHelper: ICodeHelper, ICommandLine
    {
    	private readonly List <CodeCore> _codes;
    	private readonly IUnityContainer _iocContainer;

    	public CodeHelper(IUnityContainer iocContainer)
    	{
    		_iocContainer = iocContainer;
    		
            // Loading in the constructor means every code is resolved, loaded and registered
            // before any other member can use the list.
            _codes = LoadAllCodes();
    	}	
    	

        public ISafetyIncomeCodeHelper GetSafteyIncomeCodeHelper()
        {
            return new SafetyIncomeCodeHelper();
        }
        
    	/// <summary>
    	/// string.CompareTo compares using the current culture.
    	/// </summary>
    	private static int CodeCompare(CodeCore a, CodeCore b)
    	{
    		return a.Description.CompareTo(b.Description);
    	}    	
    	
        // The effective dates in the form Save writes them, dd/MM/yyyy, whatever else the culture reads.
        internal static DateTime ReadDate(IniFile iniFile, string key, DateTime def)
        {
            // ParseExact throws FormatException when a stored value is not in dd/MM/yyyy form.
            return DateTime.ParseExact(iniFile.ReadString("EFFECTIVE", key, def.ToString("dd/MM/yyyy")), "dd/MM/yyyy", CultureInfo.CurrentCulture);
        }

    	public void Save(string path, DateTime liveDate)
    	{
            var iniFile = new IniFile(path);

            iniFile.WriteValue("EFFECTIVE", "LiveDate", liveDate.ToString("dd/MM/yyyy"));
            // The end date is the live day plus seven days, with any time of day dropped.
            iniFile.WriteValue("EFFECTIVE", "EndDate", liveDate.Date.AddDays(7).ToString("dd/MM/yyyy"));

    		InfoAttribute info;

    		foreach (var code in _codes)
    		{
    			// Every code class needs an InfoAttribute, because indexing [0] on an empty
    			// attribute array throws.
    			info = (InfoAttribute)code.GetType().GetCustomAttributes(typeof(InfoAttribute), true)[0];
                iniFile.WriteString(info.Section, info.Name, code.CodeString);
    		}
    	}
    	
    	public Response Update(string path)
    	{
    	    // The internal copy is codes.omqc under the app domain's DataDirectory value.
    	    var internalPath = Path.Combine(AppDomain.CurrentDomain.GetData("DataDirectory").ToString(), "codes.omqc").ToString();

    	    if (File.Exists(internalPath))
    	    {
    	       var externalPath = new FileInfo(path);

    	       // An existing internal copy is replaced only when the source is a different path
    	       // and not empty.
    	       if (!String.Equals(path,internalPath) && externalPath.Length>0)
    	       {
                    File.Delete(internalPath);
    	            File.Copy(path, internalPath);
    	       }
    	    }
    	    else
    	    {
                // With no internal copy yet, the source is copied whatever its size.
                File.Copy(path, internalPath);
    	    }

            var safteyIncomeCodeHelper = new SafetyIncomeCodeHelper();
            safteyIncomeCodeHelper.ReloadCodes();   

            var iniFile = new IniFile(path);

            // Missing keys default to today as the live date and a week ago as the end date, so a
            // file without dates always gets the warning.
            var liveDate = ReadDate(iniFile, "LiveDate", DateTime.Now.Date);
            var endDate = ReadDate(iniFile, "EndDate", DateTime.Now.Date.AddDays(-7));

             // Returning here leaves every code string unchanged, although the file has already
             // been copied.
             if(DateTime.Now.Date < liveDate || endDate < DateTime.Now.Date){
               return new Response(Status.Warning, "The code file is not applicable for this week.");
            }  

            var errors = new StringBuilder();      
    		
    		foreach (var code in _codes)
    		{
    			var info = (InfoAttribute)code.GetType().GetCustomAttributes(typeof (InfoAttribute), true)[0];
                // A missing key keeps the code's current string as the default.
                code.CodeString = iniFile.ReadString(info.Section, info.Name, code.CodeString);

                if (!code.IsValid)
                {
                    errors.AppendLine(code.Description);
                }
    		}
  
            // CreateSubKey opens or creates the key, and the value is written even when some codes
            // failed.
            var key = Registry.CurrentUser.CreateSubKey("Software\\EvvaRex\\Front Office\\Codes");
    		key.SetValue("AnnuityCodeNam", iniFile.ReadString("CODES2007", "AnnuityCodeNam", string.Empty));

            if (errors.Length > 0)
            {
                return new Response(Status.Error, "Some codes did not update: \n" + errors);
            }
            return new Response(Status.Ok, "Codes updated successfully.");
    	}
    	
    	private List <CodeCore> LoadAllCodes()
    	{
            var codes = new List <CodeCore>();
            
		    var assembly = typeof(CodeHelper).Assembly;
		    var types = assembly.GetTypes();
		    
		    foreach(var type in types)
		    {
		    	if (type.IsSubclassOf(typeof(CodeCore)) && !type.IsAbstract)
		    	{
		    		// Resolving through the container supplies constructor dependencies such as
		    		// BondExtra's container. Registering the instance afterwards makes later
		    		// resolves of that type return this loaded object.
		    		var code = (CodeCore)_iocContainer.Resolve(type);

                    codes.Add(code);
		    		code.Load();

		    		_iocContainer.RegisterInstance(type, code);
		    	}
		    }
			
	    	codes.Sort(CodeCompare);
            
            return codes;
        }

        public ICollection<CodeCore> Codes
        {
            get { return _codes; }
        }

        public CodeCore FindCode(string name)
        {
            // Matches the class's short name exactly, for example "Bond"; List.Find returns null
            // when nothing matches.
            return _codes.Find(delegate(CodeCore code) { return code.GetType().Name == name; });
        }

        Processed ICommandLine.Process(bool beforeLogon, string[] arguments)
        {
            // arguments[0] is read before the logon check, so an empty array throws even after
            // logon.
            var path = arguments[0];

            // The extension comparison ignores case, so ".OMQC" also qualifies.
            if (beforeLogon && String.Compare(Path.GetExtension(path), ".omqc", true) == 0)
            {
                return Update(path) ? Processed.Handled : Processed.Error;
            }
            return Processed.Unhandled;
        }
    }
}
