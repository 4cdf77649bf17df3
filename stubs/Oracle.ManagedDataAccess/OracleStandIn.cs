// Stand-in for the Oracle database, which can't be had here: the in-memory database behind the
// stand-in client types in Client.cs. It computes nothing of its own (no SQL is parsed or run): it
// answers each command with what was registered for it and logs what it was sent.
//
// Test API (static, in namespace Oracle.ManagedDataAccess; tests run one after another):
//   OracleStandIn.Reset()                       forget answers, users, the log and the loaded file
//   OracleStandIn.Answer(key, params DataTable[] results)  register an answer; returns an OracleAnswer:
//       .Out(name, value)                       value of an output parameter (name as the code adds it,
//                                               case, ':' and ',' aside), e.g. .Out("ocresult", "OK")
//       .RowsAffected(n)                        what ExecuteNonQuery returns (default -1, as for a procedure)
//   OracleStandIn.Fail(key, number, message)    the command throws OracleException(Number, Message)
//   OracleStandIn.AddUser(userId, password)     once a user is listed, a login that matches no listed
//                                               user fails with ORA-01017 (number 1017)
//   OracleStandIn.LoadXml(path)                 register the answers and users of a DataSet XML file
//   OracleStandIn.Log                           copy of the commands executed, oldest first: LoggedCommand
//                                               with CommandText, CommandType, Parameters (Name, Value,
//                                               Direction, after execution) and ["name"] for a value;
//                                               Commit/Rollback of a transaction are logged as "COMMIT"
//                                               and "ROLLBACK"
//
// Matching: a stored procedure command (CommandType.StoredProcedure) takes the answer whose key is
// its name, case-insensitively; a key with or without a package/schema prefix ("PKG.PRC" or "PRC")
// matches either. A text command takes the answer whose key its text contains, case-insensitively,
// runs of white space counting as one space. Where several keys match, the longest wins. Registering
// a key again queues another answer: each command takes the next, the last one stays.
// Results: with RefCursor output parameters, the answer's tables go to them in parameter order and
// ExecuteReader/ExecuteDataSet give one result set per cursor; without, the tables are the result
// sets. A command with no answer, or a cursor with no table, gets an empty table (no rows, no
// columns; a DataAdapter, hence ExecuteDataSet/LoadDataSet, skips such a result as ADO.NET does, so
// register a table with its columns for every result a job reads); output parameters the answer does
// not name become DBNull (input-output ones keep their value). ExecuteScalar gives the first value
// of the first result, or null.
//
// XML file: a DataSet written with schema (DataSet.WriteXml(path, XmlWriteMode.WriteSchema); without
// a schema every column is read as text). It is loaded when a connection opens whose Data Source
// names an existing .xml file (as given, or under the application folder). Each table is part of
// the answer named by its table name:
//   KEY            first result table of the answer for KEY (procedure name or piece of SQL)
//   KEY__2, __3..  second, third... result table
//   KEY__OUT       one row: each column is an output parameter's value, named after the parameter
//   KEY__ERROR     one row, columns NUMBER and MESSAGE: the command fails with that OracleException
//   __USERS        columns USERID and PASSWORD: the users who can log in
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Oracle.ManagedDataAccess.Client;

namespace Oracle.ManagedDataAccess
{
    /// <summary>The in-memory database: answers, users and the log of commands.</summary>
    public static class OracleStandIn
    {
        private static readonly object sync = new object();
        private static readonly Dictionary<string, List<OracleAnswer>> answers = new Dictionary<string, List<OracleAnswer>>(StringComparer.OrdinalIgnoreCase);
        private static readonly Dictionary<string, string> users = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private static readonly List<LoggedCommand> log = new List<LoggedCommand>();
        private static string loadedFile;

        public static void Reset()
        {
            lock (sync)
            {
                answers.Clear();
                users.Clear();
                log.Clear();
                loadedFile = null;
            }
        }

        public static OracleAnswer Answer(string key, params DataTable[] results)
        {
            OracleAnswer answer = new OracleAnswer(results);
            Register(key, answer);
            return answer;
        }

        public static OracleAnswer Fail(string key, int number, string message)
        {
            OracleAnswer answer = new OracleAnswer(new DataTable[0]) { Error = new OracleException(number, message) };
            Register(key, answer);
            return answer;
        }

        public static void AddUser(string userId, string password)
        {
            lock (sync)
            {
                users[userId] = password;
            }
        }

        public static List<LoggedCommand> Log
        {
            get
            {
                lock (sync)
                {
                    return new List<LoggedCommand>(log);
                }
            }
        }

        public static void LoadXml(string path)
        {
            DataSet dataSet = new DataSet();
            dataSet.ReadXml(path);
            Dictionary<string, OracleAnswer> loaded = new Dictionary<string, OracleAnswer>(StringComparer.OrdinalIgnoreCase);
            foreach (DataTable table in dataSet.Tables)
            {
                if (table.TableName.Equals("__USERS", StringComparison.OrdinalIgnoreCase))
                {
                    foreach (DataRow row in table.Rows)
                        AddUser(Convert.ToString(row["USERID"]), Convert.ToString(row["PASSWORD"]));
                    continue;
                }
                int cut = table.TableName.LastIndexOf("__", StringComparison.Ordinal);
                string key = cut > 0 ? table.TableName.Substring(0, cut) : table.TableName;
                string part = cut > 0 ? table.TableName.Substring(cut + 2).ToUpperInvariant() : "1";
                OracleAnswer answer;
                if (!loaded.TryGetValue(key, out answer))
                    loaded[key] = answer = new OracleAnswer(new DataTable[0]);
                if (part == "OUT")
                {
                    foreach (DataColumn column in table.Columns)
                        answer.Out(column.ColumnName, table.Rows.Count > 0 ? table.Rows[0][column] : DBNull.Value);
                }
                else if (part == "ERROR")
                {
                    answer.Error = new OracleException(Convert.ToInt32(table.Rows[0]["NUMBER"]), Convert.ToString(table.Rows[0]["MESSAGE"]));
                }
                else
                {
                    int index = int.Parse(part) - 1;
                    while (answer.Tables.Count <= index)
                        answer.Tables.Add(new DataTable());
                    answer.Tables[index] = table;
                }
            }
            foreach (KeyValuePair<string, OracleAnswer> pair in loaded)
                Register(pair.Key, pair.Value);
        }

        private static void Register(string key, OracleAnswer answer)
        {
            lock (sync)
            {
                List<OracleAnswer> queue;
                if (!answers.TryGetValue(key, out queue))
                    answers[key] = queue = new List<OracleAnswer>();
                queue.Add(answer);
            }
        }

        /// <summary>Loads the Data Source's XML file once, then checks the login against the users listed.</summary>
        internal static void Login(string dataSource, string userId, string password)
        {
            lock (sync)
            {
                string file = FindXmlFile(dataSource);
                if (file != null && file != loadedFile)
                {
                    LoadXml(file);
                    loadedFile = file;
                }
                string listed;
                if (users.Count > 0 && (userId == null || !users.TryGetValue(userId, out listed) || listed != password))
                    throw new OracleException(1017, "ORA-01017: invalid username/password; logon denied");
            }
        }

        /// <summary>Sets a listed user's new password, as OpenWithNewPassword does.</summary>
        internal static void ChangePassword(string userId, string newPassword)
        {
            lock (sync)
            {
                if (userId != null && users.ContainsKey(userId))
                    users[userId] = newPassword;
            }
        }

        internal static void LogEnd(string text)
        {
            lock (sync)
            {
                log.Add(new LoggedCommand(text, CommandType.Text, new List<LoggedParameter>()));
            }
        }

        /// <summary>Answers a command: sets its output parameters, logs it and returns its result sets.</summary>
        internal static List<DataTable> Execute(OracleCommand command, out int rowsAffected)
        {
            OracleAnswer answer;
            lock (sync)
            {
                answer = Find(command.CommandType, command.CommandText);
            }
            List<OracleParameter> parameters = command.Parameters.Cast<OracleParameter>().ToList();
            List<DataTable> results = new List<DataTable>();
            if (answer.Error == null)
            {
                List<OracleParameter> cursors = parameters.Where(p => p.OracleDbType == OracleDbType.RefCursor && p.Direction != ParameterDirection.Input).ToList();
                int count = cursors.Count > 0 ? cursors.Count : answer.Tables.Count;
                for (int i = 0; i < count; i++)
                    results.Add(i < answer.Tables.Count ? answer.Tables[i].Copy() : new DataTable());
                foreach (OracleParameter parameter in parameters.Where(p => p.Direction != ParameterDirection.Input && !cursors.Contains(p)))
                {
                    object value;
                    if (answer.Outputs.TryGetValue(NameOf(parameter.ParameterName), out value))
                        parameter.Value = value;
                    else if (parameter.Direction != ParameterDirection.InputOutput)
                        parameter.Value = DBNull.Value;
                }
            }
            lock (sync)
            {
                log.Add(new LoggedCommand(command.CommandText, command.CommandType,
                    parameters.Select(p => new LoggedParameter(p.ParameterName, p.Value, p.Direction)).ToList()));
            }
            if (answer.Error != null)
                throw answer.Error;
            rowsAffected = answer.Rows;
            return results;
        }

        /// <summary>Parameter names compare without case, leading ':' or trailing ','.</summary>
        internal static string NameOf(string parameterName)
        {
            return (parameterName ?? string.Empty).Trim(' ', ':', ',').ToUpperInvariant();
        }

        private static OracleAnswer Find(CommandType commandType, string commandText)
        {
            string text = Squeeze(commandText);
            string best = null;
            foreach (string key in answers.Keys)
            {
                bool match = commandType == CommandType.StoredProcedure
                    ? SameProcedure(key, text)
                    : text.IndexOf(Squeeze(key), StringComparison.OrdinalIgnoreCase) >= 0;
                if (match && (best == null || key.Length > best.Length))
                    best = key;
            }
            if (best == null)
                return new OracleAnswer(new DataTable[0]);
            List<OracleAnswer> queue = answers[best];
            OracleAnswer answer = queue[0];
            if (queue.Count > 1)
                queue.RemoveAt(0);
            return answer;
        }

        private static bool SameProcedure(string key, string name)
        {
            key = key.Trim();
            string keyLast = key.Substring(key.LastIndexOf('.') + 1);
            string nameLast = name.Substring(name.LastIndexOf('.') + 1);
            return key.Equals(name, StringComparison.OrdinalIgnoreCase)
                || key.Equals(nameLast, StringComparison.OrdinalIgnoreCase)
                || keyLast.Equals(name, StringComparison.OrdinalIgnoreCase);
        }

        private static string Squeeze(string text)
        {
            return Regex.Replace(text ?? string.Empty, @"\s+", " ").Trim();
        }

        private static string FindXmlFile(string dataSource)
        {
            if (string.IsNullOrEmpty(dataSource) || !dataSource.EndsWith(".xml", StringComparison.OrdinalIgnoreCase))
                return null;
            foreach (string path in new[] { dataSource, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dataSource) })
            {
                if (File.Exists(path))
                    return Path.GetFullPath(path);
            }
            return null;
        }
    }

    /// <summary>What the database answers to a command: result tables, output values, rows affected or an error.</summary>
    public sealed class OracleAnswer
    {
        internal OracleAnswer(DataTable[] tables)
        {
            Tables = new List<DataTable>(tables);
        }

        internal List<DataTable> Tables { get; }
        internal Dictionary<string, object> Outputs { get; } = new Dictionary<string, object>();
        internal int Rows { get; private set; } = -1;
        internal OracleException Error { get; set; }

        public OracleAnswer Out(string name, object value)
        {
            Outputs[OracleStandIn.NameOf(name)] = value ?? DBNull.Value;
            return this;
        }

        public OracleAnswer RowsAffected(int rows)
        {
            Rows = rows;
            return this;
        }
    }

    /// <summary>A command as the database received it, with its parameters after execution.</summary>
    public sealed class LoggedCommand
    {
        internal LoggedCommand(string commandText, CommandType commandType, List<LoggedParameter> parameters)
        {
            CommandText = commandText;
            CommandType = commandType;
            Parameters = parameters;
        }

        public string CommandText { get; }
        public CommandType CommandType { get; }
        public List<LoggedParameter> Parameters { get; }

        /// <summary>The value of the parameter named so (case, ':' and ',' aside).</summary>
        public object this[string name]
        {
            get { return Parameters.First(p => OracleStandIn.NameOf(p.Name) == OracleStandIn.NameOf(name)).Value; }
        }
    }

    public sealed class LoggedParameter
    {
        internal LoggedParameter(string name, object value, ParameterDirection direction)
        {
            Name = name;
            Value = value;
            Direction = direction;
        }

        public string Name { get; }
        public object Value { get; }
        public ParameterDirection Direction { get; }
    }
}
