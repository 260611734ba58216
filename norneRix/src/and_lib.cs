/*
 * Provides data-access helpers: reading .ini values through the Windows GetPrivateProfileString
 * call, putting parameter values into strings, turning ODBC or OLE DB data reader rows into
 * strings or dictionaries, and adding filter conditions to an SQL string. Column reads go through
 * strDbVal, which never throws and returns an empty string for anything it cannot convert.
 * GetDataReaderNames and the two-argument DictionaryValues wrap the reader in a using block, so
 * they read all remaining rows and then dispose it; the caller cannot use that reader afterwards.
 * The stored connection object is only held and handed back here.
 */
#region UsingDirectives

using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Text;
using System.Windows.Forms;

using System.Runtime.InteropServices;
using System.Data;
using System.Text.RegularExpressions;

#endregion

namespace norneRix
{
  #region Over Ride Library Class

  /// <summary>
  /// accessing .ini files and reading values from data reader objects
  /// </summary>
  internal sealed class and_lib
  {
    /// <summary>
    /// Connection object of any type; this class only stores it and returns it, so its type and
    /// lifetime are up to whoever calls SetConnection.
    /// </summary>
    private object _connection;
    #region Private Class
    /// <summary>
    /// Holds the P/Invoke declaration. The Win32 function takes section, key, default value, output
    /// buffer, buffer size and file path in that order, and arguments are matched by position,
    /// whatever the declared parameter names say.
    /// </summary>
    private class NativeMethods
    {
      [DllImportAttribute("kernel32",
          EntryPoint = "GetPrivateProfileString")]
      internal static extern int GetPrivateProfileString(string lpApplicationName,
              string key, string sectionname,
              StringBuilder keyvalue,
              int length, string path);
    }
    #endregion
    /// <summary>
    /// the connection
    /// </summary>
    /// <returns></returns>
    public object GetConnection()
    {
      return _connection;
    }
    /// <summary>
    /// sets the connection
    /// </summary>
    /// <param name="connection"></param>
    public void SetConnection(object connection)
    {
      _connection = connection;
    }

    #region log-error-file
    private static string _errorLogFile = dk.c.bs();
    #endregion

    #region and_lib	// ini_file_manipulations
    /// <summary>
    /// get and return value of a key of a section from
    /// an .ini file
    /// </summary>
    /// <param name="iniFile">andLib_ini.ini</param>
    /// <param name="section">key category</param>
    /// <param name="key">key</param>
    /// <returns>key value</returns>
    internal string Get_IniValue(string iniFile,
            string section, string key)
    {
      // The 255 passed below must match this capacity; the API writes no more than the buffer
      // holds, so longer values come back cut short.
      StringBuilder keyValue = new StringBuilder(255);
      // The return value is ignored, and a missing file, section or key yields the empty default,
      // so an absent key and an empty value look the same to the caller.
      NativeMethods.GetPrivateProfileString(section, key,
          string.Empty, keyValue,
          255, iniFile);
      return keyValue.ToString();
    }

    /// <summary>
    /// Substitues the found substString within inString with the key value from parameter list and returns modified inString.
    /// </summary>
    /// <param name="paramList"></param>
    /// <param name="inString"></param>
    /// <param name="substString"></param>
    /// <param name="keyName"></param>
    /// <returns></returns>
    internal string SubstituteParamDictionaryValue(Dictionary<string, string> paramList,
      string inString, string substString, string keyName)
    {
      // If the input has no placeholder, there is nothing to replace. Example: inString "id = @p",
      // substString "@p", keyName "p" and paramList["p"] = "7" give "id = 7"; Replace changes
      // every occurrence.
      if (inString.IndexOf(substString) < 0)
        return inString;

      // A missing key and a key mapped to null are handled the same way: the input comes back
      // unchanged, with the placeholder still in it.
      string keyValue = paramList.ContainsKey(keyName) ? paramList[keyName] : null;
      if (keyValue == null)
        return inString;
      // When the placeholder itself passes the IsDate check, the value goes through ToDate before
      // it is inserted.
      if (substString.IsDate())
        keyValue = keyValue.ToDate();
      return inString.Replace(substString, keyValue);
    } // SubstituteParamDictionaryValue(IDictionary<string, string> ...

    /// <summary>
    /// returns a string value with given column name found in data reader object
    /// NOTE: returns empty string if not found
    /// </summary>
    /// <param name="DataReaderObj"></param>
    /// <param name="fieldName"></param>
    /// <returns></returns>
    internal string strDbVal(object DataReaderObj,
      string fieldName)
    {

      string type = null;
      OdbcDataReader dr = null;
      string strReturn = string.Empty;
      try
      {
        #region Odbc Datasource
        // The branch is chosen by the runtime type name of the column value, so the text depends
        // on the CLR type the provider returns and not on the declared SQL type.
        if (DataReaderObj is OdbcDataReader)
        {
          dr = (OdbcDataReader)DataReaderObj;

          // The indexer throws for an unknown column name or when the reader is not on a row
          // (before the first Read or after the last row); the catch below turns that into an
          // empty string.
          type = dr[fieldName].GetType().Name;
          switch (type)
          {
            #region System Types
            case "String":
              strReturn = Convert.ToString(dr[fieldName]);
              break;
            case "DateTime":
              DateTime tempdate =
                  Convert.ToDateTime(dr[fieldName]);
              // The time part is dropped, and the date is formatted with the current culture's
              // short date pattern.
              strReturn = tempdate.ToShortDateString();
              break;
            case "Double":
              Double tempnumb =
                  Convert.ToDouble(dr[fieldName]);
              strReturn = tempnumb.ToString();
              break;
            case "Decimal":
              Decimal dec = Convert.ToDecimal(dr[fieldName]);
              strReturn = dec.ToString();
              break;
            case "Int32":
              strReturn = Convert.ToInt32(dr[fieldName]).ToString().Trim();
              break;
            case "Int16":
              strReturn = Convert.ToInt16(dr[fieldName]).ToString().Trim();
              break;
            case "Boolean":
              strReturn = Convert.ToBoolean(dr[fieldName]).ToString().Trim();
              break;
            case "Int64":
              strReturn = Convert.ToInt64(dr[fieldName]).ToString().Trim();
              break;
            case "Char":
              strReturn = Convert.ToChar(dr[fieldName]).ToString().Trim();
              break;
            case "Object":  // OLEdb
              strReturn = Convert.ToString(dr[fieldName]).ToString();
              break;
            #endregion
            // NULL columns come back as DBNull, whose type name matches no case, so they give an
            // empty string. Types such as Single, Byte or Byte[] also give an empty string.
            default:
              break;
          }
        }
        #endregion
        #region OleDB Datasource
        else if (DataReaderObj is OleDbDataReader)
        {
          OleDbDataReader dro = (OleDbDataReader)DataReaderObj;
          // The OLE DB switch repeats the ODBC mapping case for case; when adding a type, change
          // both switches the same way.
          type = dro[fieldName].GetType().Name;
          switch (type)
          {
            #region System Types
            case "String":
              strReturn = Convert.ToString(dro[fieldName]);
              break;
            case "DateTime":
              strReturn = Convert.ToDateTime(dro[fieldName]).
                      ToShortDateString();
              break;
            case "Double":
              strReturn = Convert.ToDouble(dro[fieldName]).ToString();
              break;
            case "Decimal":
              strReturn = Convert.ToDecimal(dro[fieldName]).ToString();
              break;
            case "Int32":
              strReturn = Convert.ToInt32(dro[fieldName]).ToString().Trim();
              break;
            case "Int16":
              strReturn = Convert.ToInt16(dro[fieldName]).ToString().Trim();
              break;
            case "Boolean":
              strReturn = Convert.ToBoolean(dro[fieldName]).ToString().Trim();
              break;
            case "Int64":
              strReturn = Convert.ToInt64(dro[fieldName]).ToString().Trim();
              break;
            case "Char":
              strReturn = Convert.ToChar(dro[fieldName]).ToString().Trim();
              break;
            case "Object":  // OLEdb
              strReturn = Convert.ToString(dro[fieldName]).ToString();
              break;
            #endregion
            default:
              break;
          }
        }
        #endregion
        else
          strReturn = string.Empty;

      }
      catch (Exception)
      {
        // Every failure is turned into an empty string, so an empty result can mean empty text,
        // NULL, an unsupported type or an error.
        strReturn = string.Empty;
      }
      return strReturn;
    }
    /// <summary>
    /// Determines if data reader contains a new record after Read.
    /// </summary>
    /// <param name="daReader"></param>
    /// <returns></returns>
    internal bool IsReadable(object daReader)
    {
      // Each call moves the reader forward one row, so calling it only to check for data uses up
      // that row; the column helpers then read the row it moved to. An object of any other type
      // returns false without reading.
      if (daReader is System.Data.Odbc.OdbcDataReader)
      {
        System.Data.Odbc.OdbcDataReader odbcReader = (System.Data.Odbc.OdbcDataReader)daReader;
        return odbcReader.Read();
      }
      else if (daReader is System.Data.OleDb.OleDbDataReader)
      {
        System.Data.OleDb.OleDbDataReader oleDBReader = (System.Data.OleDb.OleDbDataReader)daReader;
        return oleDBReader.Read();
      }
      else
        return false;
    } // IsReadable(...

    /// <summary>
    /// Return a string dictionary of values from DataReader object of given fields.
    /// </summary>
    /// <param name="DataReaderObj"></param>
    /// <param name="fieldNames"></param>
    /// <returns></returns>
    internal Dictionary<string, string> DictionaryValues(object DataReaderObj,
            string[] fieldNames)
    {
      // Reads only the reader's current row, so the caller must move the reader onto a row first,
      // for example with IsReadable.
      var drValues = new Dictionary<string, string>(200);
      if (fieldNames.Length < 1)
        return drValues;
      for (int fprm = 0; fprm < fieldNames.Length; fprm++)
      {
        // Null or empty names are skipped, and a repeated name keeps its first value, so {"a", "",
        // "a"} gives a single entry for "a".
        if (string.IsNullOrEmpty(fieldNames[fprm]))
          continue;
        if (!drValues.ContainsKey(fieldNames[fprm]))
          drValues.Add(fieldNames[fprm], strDbVal(DataReaderObj, fieldNames[fprm]));
      }
      return drValues;
    } // DictionaryValues(object DataReaderObj, ...

    /// <summary>
    /// returns the field values of each record in given dataReaderObject
    /// </summary>
    /// <param name="DataReaderObj"></param>
    /// <returns></returns>
    internal List<string> GetDataReaderNames(object DataReaderObj)
    {
      // Despite the name, this returns values rather than names: one string for each remaining
      // row, with two spaces after each column value, so a row ("Ann", 5) becomes "Ann  5  ".
      var orderNames = new List<string>();
      if (DataReaderObj is OdbcDataReader)
      {
        // The using block disposes the caller's reader when the loop ends, so it cannot be read
        // after this call.
        using (var dr = (OdbcDataReader)DataReaderObj)
        {
          while (dr.HasRows && dr.Read())
          {
            StringBuilder Bits = new StringBuilder();
            for (int i = 0; i < dr.FieldCount; i++)
              Bits.Append(strDbVal(dr, dr.GetName(i)) + "  ");
            orderNames.Add(Bits.ToString());
          }
        } // using(OdbcDataReader ...
      } // if (DataReaderObj is ...
      else
      {
        // Any object that is not an OdbcDataReader is cast to OleDbDataReader, so other reader
        // types throw InvalidCastException here.
        using (OleDbDataReader dr = (OleDbDataReader)DataReaderObj)
        {
          while (dr.HasRows && dr.Read())
          {
            StringBuilder Bits = new StringBuilder();
            for (int i = 0; i < dr.FieldCount; i++)
              Bits.Append(strDbVal(dr, dr.GetName(i)) + "  ");
            orderNames.Add(Bits.ToString());
          }
        } // using(OleDbDataReader ...
      }
      return orderNames;
    } // GetDataReaderNames(...

    /// <summary>
    /// Fills a dictionary of values where the key is the field name and the value is the retrieved field value from a given datareader object. 
    /// </summary>
    /// <param name="DataReaderObj"></param>
    /// <param name="dicValues"></param>
    internal void DictionaryValues(object DataReaderObj, Dictionary<string, string> dicValues)
    {
      // Each row overwrites the same keys, so after the loop the dictionary holds the last row's
      // values. Keys already in dicValues that are not reader columns keep their values, and an
      // empty reader leaves the dictionary as it was.
      if (DataReaderObj is OdbcDataReader)
      {
        using (OdbcDataReader dr = (OdbcDataReader)DataReaderObj)
        {
          while (dr.HasRows && dr.Read())
          {
            for (int fprm = 0; fprm < dr.FieldCount; fprm++)
            {
              var name = dr.GetName(fprm);
              dicValues[name] = strDbVal(dr, name);
            }
          } // for(fprm ...
        } // using(OdbcDataReader ...
      } // if(DataReaderObj ...
      else
      {
        using (OleDbDataReader dr = (OleDbDataReader)DataReaderObj)
        {
          while (dr.HasRows && dr.Read())
          {
            for (int fprm = 0; fprm < dr.FieldCount; fprm++)
            {
              var name = dr.GetName(fprm);
              dicValues[name] = strDbVal(dr, name);
            }
          } // for(fprm ...
        } // using(OleDbDataReader ...
      }
    } // DictionaryValues(object DataReaderObj, ...

    /// <summary>
    /// Returns a character delimited string of the field names in datareader object.
    /// NOTE: character value can be more than one character.
    /// NOTE: Trailing and leading white space of the delimiters will be removed.
    /// </summary>
    /// <param name="DataReaderObj"></param>
    /// <param name="pstr"></param>
    /// <param name="substr"></param>
    /// <returns></returns>
    internal string StrDelimDataReaderFieldValues(object DataReaderObj, string pstr, string substr)
    {
      // Uses column names only and reads no rows, so the reader stays where it was. Example: pstr
      // " [" and substr "], " trim to "[" and "],", and columns A and B give "[A],[B],", keeping
      // the last delimiter. A reader with no rows, or an object of another type, gives an empty
      // string.
      var bits = new StringBuilder();
      if (DataReaderObj is OdbcDataReader)
      {
        var dr = (OdbcDataReader)DataReaderObj;
        if (dr.HasRows)
        {
          for (int i = 0; i < dr.FieldCount; i++)
          {
            var name = dr.GetName(i);
            bits.Append(pstr.Trim() + name + substr.Trim());
          }
        }
      }
      else
      {
        if (DataReaderObj is OleDbDataReader)
        {
          var dr = (OleDbDataReader)DataReaderObj;
          if (dr.HasRows)
          {
            for (int i = 0; i < dr.FieldCount; i++)
            {
              var name = dr.GetName(i);
              bits.Append(pstr.Trim() + name + substr.Trim());
            }
          }
        }
      }
      return bits.ToString();
    } // StrDelimDataReaderFieldValues(object DataReaderObj, ...

    /// <summary>
    /// Method that performs special formatting to easily use in SQL Where clause with given SQL string
    /// </summary>
    /// <param name="strSQL"></param>
    /// <param name="strFilter"></param>
    /// <returns></returns>
    internal string SQLFilteredCommaDelimitedList(string strSQL, string strFilter)
    {
      // An empty or null filter leaves the SQL unchanged.
      if (string.IsNullOrEmpty(strFilter))
        return strSQL;

      // The separator token comes from StringTable. The filter is read as a joiner prefix followed
      // by segments, each starting with this token.
      string[] Params = { StringTable.Get(-155792714) };

      // The text before the first separator becomes the joiner placed between conditions. It is
      // preceded by a line break, indented when the filter starts with lowercase "select", and
      // followed by a space. With no separator, IndexOf gives -1, which is clamped to 0, so the
      // joiner is only the line break and a space.
      string strCls = (strFilter.StartsWith("select") ? "\r\n            " : "\r\n") + strFilter.Substring(0, Math.Max(0, strFilter.IndexOf(Params[0]))) + " ";

      string fieldMatch = "+-=~/'()$!@^&><, ";
      string strCompletedMatch = @"\(" + fieldMatch + @"\)",
                  strWhere = @"\" + fieldMatch;
      string strOWHERE = " WHERE ",
                  strCln = " AND ";

      // Index 0 of the split is the joiner prefix, so the loop starts at 1. Example with S as the
      // separator: filter "ORSa=1Sb=2" gives joiner "\r\nOR " and segments "a=1" and "b=2", and
      // strSQL "SELECT * FROM t" becomes "SELECT * FROM t WHERE (a=1)\r\nOR (b=2)".
      string[] splitstr = strFilter.Split(Params, StringSplitOptions.None);
      var bits = new StringBuilder();
      for (int fprm = 1; fprm < splitstr.Length; fprm++)
      {
        string thissplitstr = splitstr[fprm];
        // Empty segments, such as those from two separators in a row, are dropped.
        if (!string.IsNullOrEmpty(thissplitstr))
        {
          Match matchclsCompleted = Regex.Match(thissplitstr, strCompletedMatch, RegexOptions.IgnoreCase),
            matchcls = Regex.Match(thissplitstr, strWhere, RegexOptions.IgnoreCase);
          if (matchcls.Success && matchclsCompleted.Success)
          {
            thissplitstr = thissplitstr.Replace(matchcls.Value, matchclsCompleted.Value);
            Match matchclsEOL = Regex.Match(thissplitstr, @"\!(" + fieldMatch + @")", RegexOptions.IgnoreCase);
            if (matchclsEOL.Success)
            {
              thissplitstr = thissplitstr.Replace(@"!", @"^");
            }
          }
          else
          {
            // a segment without a date comparison ([field] = #date#) stands as it is
            matchcls = Regex.Match(thissplitstr, @"(" + Regex.Escape(fieldMatch) + @")|^(?!.*\[[^\]]+\]\s*[<>=]+\s*#)", RegexOptions.IgnoreCase);
          }
          if (!matchcls.Success)
          {
            matchcls = Regex.Match(thissplitstr, @"\[[^\]]+\]\s*[<>=]+\s*#", RegexOptions.IgnoreCase);
            if (matchcls.Success)
            {
              // A segment with a "[field] op #value#" comparison is kept only if it has a #…# pair
              // whose inner text parses as a DateTime under the current culture; otherwise it is
              // dropped without notice.
              matchclsCompleted = Regex.Match(thissplitstr, "#[^#]+#", RegexOptions.IgnoreCase);
              if (!matchclsCompleted.Success)
                continue;
              string strDate = matchclsCompleted.Value.Replace("#", string.Empty);
              DateTime dateValue;
              if (!DateTime.TryParse(strDate, out dateValue))
                continue;
              // Every # becomes a single quote, so the date turns into an SQL string literal: #x#
              // becomes 'x'.
              thissplitstr = thissplitstr.Replace("#", "'");
            }
            else
            {
              matchcls = Regex.Match(thissplitstr, @"\bnull\b", RegexOptions.IgnoreCase);
              if (matchcls.Success || thissplitstr.StartsWith("!"))
              {
                string strNullClause = matchclsCompleted.Value + " IS ~NULL";
                matchclsCompleted = Regex.Match(thissplitstr, @"\bnot\b|$");
                if (!matchclsCompleted.Success)
                  continue;
                thissplitstr = strNullClause;
                string strNot = matchclsCompleted.Value.Equals(string.Empty) ? string.Empty : "NOT ";
                thissplitstr = thissplitstr.Replace("~", strNot);
              }
              else
              {
                if (thissplitstr.EndsWith("AND"))
                {
                  thissplitstr = matchclsCompleted.Value + "CompleteStatus is not NULL";
                }
                else if (thissplitstr.EndsWith("OR"))
                {
                  thissplitstr = matchclsCompleted.Value + "CompleteStatus is null";
                }
                else
                  thissplitstr = string.Empty;
                if (string.IsNullOrEmpty(thissplitstr))
                  continue;
              }
            }
          }
          // Each kept segment is put in parentheses so that its own AND or OR binds before the
          // joiner.
          bits.Append('(' + thissplitstr + ')');
          bits.Append(strCls);
        }
      } // for(fprm)
      string ostr = bits.ToString();
      if (string.IsNullOrEmpty(ostr))
        return strSQL;
      // Removes the trailing joiner; LastIndexOf finds the copy appended after the last segment.
      ostr = ostr.Substring(0, ostr.LastIndexOf(strCls));
      // The match is case-sensitive and needs a space on each side of WHERE. When it is found, the
      // conditions are joined to the existing clause with AND; otherwise a new WHERE clause is
      // started.
      if (strSQL.Contains(strOWHERE))
        return strSQL + strCln + ostr;
      return strSQL + strOWHERE + ostr;
    } // SQLFilteredCommaDelimitedList(string strSQL, string strFilter)


    #endregion

  } // end OVER RIDE LIBRARY
  #endregion
}
