/*
 * Turns an Excel workbook into generated AngularJS pages and matching C# Web API layers, one page
 * per worksheet and one control per row. The Generate click resets the output folders and copies
 * the workbook. ImportExcel opens it, and LoadDataTableFromExcel walks the sheets, assigns control
 * ids, and runs the C# generators and GenerateHTML for each one. UpdateCsProjFile then rebuilds
 * the template project's include lists. The fields sheetName and pageName carry the current sheet
 * to every generator, and responseDataBuilder gathers that page's $scope assignments. Most
 * generating methods log and swallow their own errors, while CreateDirectories and
 * LoadDataTableFromExcel log and rethrow.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Windows.Forms;
using System.Configuration;
using System.Text.RegularExpressions;
using System.Linq;
using System.Data.SqlClient;

namespace AutoCodeGenerator
{
    public partial class AngularGenerator : Form
    {
        /// <summary>
        /// Per-sheet state shared by the generators. sheetName holds the raw table name from the
        /// OLE DB schema, and pageName is its cleaned form, used in every generated file, type and
        /// script name. error is scratch text that every catch block reuses for its log entry.
        /// appPath is set on each Generate click and prefixes every output path.
        /// </summary>
        string sheetName = string.Empty; string pageName = string.Empty; string error = string.Empty; string appPath = string.Empty;
        /// <summary>
        /// Holds the validator-Pattern attribute text for the control being rendered. The textbox,
        /// select and textarea generators overwrite it before they use it, so no value carries over
        /// between controls.
        /// </summary>
        string appendValidatorDirective = string.Empty;
        /// <summary>
        /// Collects a pair of lines per data-bound control: a comment, then a $scope assignment
        /// from response.data. GenerateHTML replaces the builder for each sheet and writes its
        /// content after the init function in the controller script.
        /// </summary>
        StringBuilder responseDataBuilder = new StringBuilder();
        /// <summary>
        /// GenerateHTML sets this to the statement that creates the empty page object, for example
        /// $scope.Login = {}; for page Login. The ng-model paths Login.m_&lt;id&gt; then fill that
        /// object.
        /// </summary>
        string scopearrayobject = string.Empty;

        public AngularGenerator()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only copies the chosen path into the text box. Generation reads
        /// openFileDialog1.FileName, not the text box, so typing a path by hand has no effect on
        /// what is generated.
        /// </summary>
        private void btnbrowse_Click(object sender, EventArgs e)
        {
            DialogResult openFileDialogResult = openFileDialog1.ShowDialog();

            // Cancelling the dialog leaves the text box unchanged.
            if (openFileDialogResult == System.Windows.Forms.DialogResult.OK)
            {
                txtfilepath.Text = openFileDialog1.FileName;
                try
                {
                   
                }
                catch (Exception ex)
                {

                }
            }
        }
        /// <summary>
        /// Shows the close hint and a hand cursor while the pointer rests on the picture box. The
        /// form has no border, so this picture box serves as its close button.
        /// </summary>
        private void pictureBox1_MouseHover(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(pictureBox1, "Power Off/ Close");
            this.Cursor = Cursors.Hand;
        }

        /// <summary>
        /// RemoveAll clears every tooltip on the form, which here is only the close hint, and the
        /// cursor goes back to the default.
        /// </summary>
        private void pictureBox1_MouseLeave(object sender, EventArgs e)
        {
            toolTip1.RemoveAll();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Closes the window. This is the only close control, because the hidden border also hides
        /// the caption buttons.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void Form1_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Runs the whole generation for the picked workbook inside one log writer, so every helper
        /// appends its errors to the same daily log file. Any exception that reaches this handler
        /// is logged once more, with message, inner exception and stack trace, and then reported in
        /// a message box.
        /// </summary>
        private void btnGenerate_Click(object sender, EventArgs e)
        {
            string strErrMsg = string.Empty;
            // Turns the startup folder into the project folder by cutting a trailing bin\Debug.
            // For example, ...\Gen\bin\Debug becomes ...\Gen\ with a separator at the end, which
            // the plain concatenations below rely on. A startup path without bin\Debug is used
            // unchanged.
            appPath = Application.StartupPath.Replace("\\bin\\Debug", "\\").Replace("/bin/Debug", "/");
            // Files and Log are created on demand, so the copy and the log writer below never hit
            // a missing folder.
            if (!Directory.Exists(appPath + "Files"))
            {
                Directory.CreateDirectory(appPath + "Files");
            }
            if (!Directory.Exists(appPath + "Log"))
            {
                Directory.CreateDirectory(appPath + "Log");
            }
            // File.AppendText opens or creates one log per day, named from the long date string.
            // The using block closes it when the click ends, after every helper has written to it.
            using (StreamWriter logwrite = File.AppendText(appPath + "Log/log_" + DateTime.Now.ToLongDateString() + ".txt"))
            {
                try
                {
                    // Deletes and recreates the generated layer folders and removes old .js and
                    // .html output before anything else is checked, so this also runs when no
                    // workbook was chosen. It rethrows on failure, which skips generation
                    // entirely.
                    CreateDirectories(logwrite);

                    string fileName = Path.GetFileName(openFileDialog1.FileName);
                    // An empty file name means no workbook has been picked yet. The message is
                    // shown and the method returns before any copy.
                    if (fileName == string.Empty)
                    {
                        ShowMessage("Please upload a template file and then click Generate");
                        return;
                    }
                    // The extension decides which connection string ImportExcel formats. It is
                    // passed as is, including its case.
                    string extension = Path.GetExtension(openFileDialog1.FileName);
                    // The workbook is copied into the folder named by the FolderPath setting,
                    // overwriting any earlier copy. Generation reads this copy, not the file the
                    // user picked.
                    string filePath = appPath + ConfigurationManager.AppSettings["FolderPath"] + fileName;
                    File.Copy(openFileDialog1.FileName, filePath, true);
                    // The "Yes" becomes the second format argument of the connection string.
                    ImportExcel(filePath, extension, "Yes", logwrite);
                    // Shown whenever ImportExcel returns. Most generators log and swallow their
                    // own failures, so this message can appear even when the log holds errors.
                    ShowMessage("File Generated Sucessfully.");
                }
                catch (Exception ex)
                {
                    // Builds one log text from the message, the full inner exception and the stack
                    // trace, adding each part only when it is present.
                    if (!String.IsNullOrEmpty(ex.Message))
                    {
                        strErrMsg = "Message: " + ex.Message;
                    }
                    if (ex.InnerException != null)
                    {
                        strErrMsg += Environment.NewLine + "InnerException: " + ex.InnerException;
                    }
                    if (!String.IsNullOrEmpty(ex.StackTrace))
                    {
                        strErrMsg += Environment.NewLine + "StackTrace: " + ex.StackTrace;
                    }
                    Logger(strErrMsg, logwrite);
                    // The user sees only a generic message; the details go to the day's log file.
                    ShowMessage("oops!. something went wrong. please refer log file for detailed report.");
                }
            }
        }

        /// <summary>
        /// Writes one log block: a header with the current time and long date, a dashed rule, the
        /// message, and another rule. It never calls Flush; the caller's using block flushes when
        /// it closes the writer.
        /// </summary>
        private static void Logger(string logMessage, TextWriter textwriter)
        {
            textwriter.Write("\r\nLog Entry : ");
            textwriter.WriteLine("{0} {1}", DateTime.Now.ToLongTimeString(),
                DateTime.Now.ToLongDateString());
            textwriter.WriteLine("--------------------------------------------------------------------------");
            textwriter.WriteLine("{0}", logMessage);
            textwriter.WriteLine("--------------------------------------------------------------------------");
        }

        /// <summary>
        /// Resets the generated output under the template folder before each run, so files from an
        /// earlier workbook do not survive. The three layer folders are deleted recursively,
        /// generated scripts and pages are removed, and the folder tree the C# generators write
        /// into is created again.
        /// </summary>
        private void CreateDirectories(StreamWriter logwrite)
        {
            try
            {
                // Each layer folder name comes from an app setting. The Exists check keeps Delete
                // from throwing when a folder is absent, as on a first run.
                if (Directory.Exists(appPath + Constants.TEMPLATEPATH + ConfigurationManager.AppSettings["BusinessLayerFolderName"]))
                {
                    DirectoryInfo dir = new DirectoryInfo(appPath + Constants.TEMPLATEPATH + ConfigurationManager.AppSettings["BusinessLayerFolderName"]);
                    dir.Delete(true);
                }
                if (Directory.Exists(appPath + Constants.TEMPLATEPATH + ConfigurationManager.AppSettings["DataLayerFolderName"]))
                {
                    DirectoryInfo dir = new DirectoryInfo(appPath + Constants.TEMPLATEPATH + ConfigurationManager.AppSettings["DataLayerFolderName"]);
                    dir.Delete(true);
                }
                if (Directory.Exists(appPath + Constants.TEMPLATEPATH + ConfigurationManager.AppSettings["WebAPIFolderName"]))
                {
                    DirectoryInfo dir = new DirectoryInfo(appPath + Constants.TEMPLATEPATH + ConfigurationManager.AppSettings["WebAPIFolderName"]);
                    dir.Delete(true);
                }
                // Every .js under ScriptLib and its subfolders is removed unless its file name
                // starts with angular (a case-sensitive test). This keeps those files while
                // clearing the controller, service and directive scripts of earlier pages.
                // ScriptLib itself must exist, or GetFiles throws and the run stops.
                string[] file = Directory.GetFiles(appPath + Constants.TEMPLATEPATH + "ScriptLib", "*.js", SearchOption.AllDirectories);
                foreach (var f in file)
                {
                    if (!Path.GetFileName(f).StartsWith("angular"))
                    {
                        File.Delete(f);
                    }
                }
                // Every .html file anywhere below the template folder is deleted, which is why
                // SaveAsHTML always starts from no existing file.
                file = Directory.GetFiles(appPath + Constants.TEMPLATEPATH, "*.html", SearchOption.AllDirectories);
                foreach (var f in file)
                {
                    File.Delete(f);
                }

                // The folders are recreated parent first, then children. The Directives and
                // Service subfolders of ScriptLib are not created here. GenerateHTML writes into
                // them, so they must already exist in the template, and they survive because only
                // .js files were deleted.
                Directory.CreateDirectory(appPath + Constants.TEMPLATEPATH + ConfigurationManager.AppSettings["BusinessLayerFolderName"]);
                Directory.CreateDirectory(appPath + Constants.TEMPLATEPATH + ConfigurationManager.AppSettings["BusinessLayerFolderName"]+"/"+ConfigurationManager.AppSettings["BusinessRepositoryFolderName"]);
                Directory.CreateDirectory(appPath + Constants.TEMPLATEPATH + ConfigurationManager.AppSettings["BusinessLayerFolderName"] + "/" + ConfigurationManager.AppSettings["BusinessInterfaceFolderName"]);
                Directory.CreateDirectory(appPath + Constants.TEMPLATEPATH + ConfigurationManager.AppSettings["DataLayerFolderName"]);
                Directory.CreateDirectory(appPath + Constants.TEMPLATEPATH + ConfigurationManager.AppSettings["DataLayerFolderName"] + "/" + ConfigurationManager.AppSettings["DataRepositoryFolderName"]);
                Directory.CreateDirectory(appPath + Constants.TEMPLATEPATH + ConfigurationManager.AppSettings["DataLayerFolderName"] + "/" + ConfigurationManager.AppSettings["DataLayerInterfaceFolderName"]);
                Directory.CreateDirectory(appPath + Constants.TEMPLATEPATH + ConfigurationManager.AppSettings["DataLayerFolderName"] + "/" + ConfigurationManager.AppSettings["DataLayerModelFolderName"]);
                Directory.CreateDirectory(appPath + Constants.TEMPLATEPATH + ConfigurationManager.AppSettings["WebAPIFolderName"]);
            }
            catch (Exception ex)
            {
                // Logged here and rethrown, so the click handler logs the same failure a second
                // time and shows its message.
                if (!String.IsNullOrEmpty(ex.Message))
                {
                    error = "Message: " + ex.Message;
                }
                if (ex.InnerException != null)
                {
                    error += Environment.NewLine + "InnerException: " + ex.InnerException;
                }
                if (!String.IsNullOrEmpty(ex.StackTrace))
                {
                    error += Environment.NewLine + "StackTrace: " + ex.StackTrace;
                }
                Logger(error, logwrite);
                throw;
            }
        }

        /// <summary>
        /// Writes a script tag for every .js below path, in three passes. The first pass covers
        /// files outside Directives and Service: the angular files kept by CreateDirectories and
        /// each controller script, which GenerateHTML starts with MODULEDECLARATION. The second
        /// pass covers directive scripts and the third covers service scripts. Within each pass,
        /// tags follow the sorted path order.
        /// </summary>
        private void AddScriptReferences(HtmlTextWriter writer, string path, StreamWriter logwrite)
        {
            string filepath = string.Empty;
            try
            {
                // The folder is listed at call time, when GenerateHTML has already created this
                // page's directive, controller and service files. Scripts of earlier sheets in the
                // same run are listed too; scripts of later sheets are not on disk yet.
                var files = Directory.GetFiles(path, "*.js", SearchOption.AllDirectories).ToList();
                // Sorting keeps the tag order the same across runs. List.Sort uses the default
                // culture-aware comparison of full paths.
                files.Sort();

                foreach (string file in files)
                {
                    filepath = file;
                    string scriptPath = string.Empty;
                    // Only the immediate parent folder name is tested, and the src is rebuilt as
                    // ScriptLib/ plus the file name. A script in any other subfolder is therefore
                    // referenced as if it sat directly in ScriptLib.
                    if ( Directory.GetParent(filepath).Name != "Service" && Directory.GetParent(filepath).Name != "Directives")
                    {
                        scriptPath = "ScriptLib/" + Path.GetFileName(filepath);
                        writer.WriteBeginTag(HtmlTextWriterTag.Script.ToString());
                        writer.WriteAttribute(HtmlTextWriterAttribute.Src.ToString(), scriptPath);
                        writer.Write("></script>");
                        writer.WriteLine();
                    }                 
                }

                // Second pass over the same sorted list: only files whose parent folder is named
                // Directives, referenced under ScriptLib/Directives/.
                foreach (string file in files)
                {
                    filepath = file;
                    string scriptPath = string.Empty;
                    if (Directory.GetParent(filepath).Name == "Directives")
                    {
                        scriptPath = "ScriptLib/Directives/" + Path.GetFileName(filepath);
                        writer.WriteBeginTag(HtmlTextWriterTag.Script.ToString());
                        writer.WriteAttribute(HtmlTextWriterAttribute.Src.ToString(), scriptPath);
                        writer.Write("></script>");
                        writer.WriteLine();
                    }
                }

                // Third pass: only files whose parent folder is named Service, so service scripts
                // come after all the others.
                foreach (string file in files)
                {
                    filepath = file;
                    string scriptPath = string.Empty;
                    if (Directory.GetParent(filepath).Name == "Service")
                    {
                        scriptPath = "ScriptLib/Service/" + Path.GetFileName(filepath);
                        writer.WriteBeginTag(HtmlTextWriterTag.Script.ToString());
                        writer.WriteAttribute(HtmlTextWriterAttribute.Src.ToString(), scriptPath);
                        writer.Write("></script>");
                        writer.WriteLine();
                    }
                }

              
            }
            catch (Exception ex)
            {
                // The failure is logged, and the head keeps whatever script tags were already
                // written. Page generation carries on.
                if (!String.IsNullOrEmpty(ex.Message))
                {
                    error = "Message: " + ex.Message;
                }
                if (ex.InnerException != null)
                {
                    error += Environment.NewLine + "InnerException: " + ex.InnerException;
                }
                if (!String.IsNullOrEmpty(ex.StackTrace))
                {
                    error += Environment.NewLine + "StackTrace: " + ex.StackTrace;
                }
                Logger(error, logwrite);
            }
        }

        /// <summary>
        /// Adds a stylesheet link for every .css below the template's Styles folder. As with
        /// scripts, the href keeps only the file name, so nested styles are referenced as
        /// Styles/&lt;name&gt;. Links follow the order GetFiles returns, without sorting.
        /// </summary>
        private void AddStyleReferences(HtmlTextWriter writer, string path, StreamWriter logwrite)
        {
            try
            {
                string[] files = Directory.GetFiles(path + "Styles", "*.css", SearchOption.AllDirectories);
                foreach (string file in files)
                {
                    string stylesPath = "Styles/" + Path.GetFileName(file);
                    writer.WriteBeginTag(HtmlTextWriterTag.Link.ToString());
                    writer.WriteAttribute(HtmlTextWriterAttribute.Rel.ToString(), "stylesheet");
                    writer.WriteAttribute(HtmlTextWriterAttribute.Type.ToString(), "text/css");
                    writer.WriteAttribute(HtmlTextWriterAttribute.Href.ToString(), stylesPath);
                    writer.Write(" />");
                    writer.WriteLine();
                }
            }
            catch (Exception ex)
            {
                // A missing Styles folder ends up here. The page is still generated, just without
                // style links.
                if (!String.IsNullOrEmpty(ex.Message))
                {
                    error = "Message: " + ex.Message;
                }
                if (ex.InnerException != null)
                {
                    error += Environment.NewLine + "InnerException: " + ex.InnerException;
                }
                if (!String.IsNullOrEmpty(ex.StackTrace))
                {
                    error += Environment.NewLine + "StackTrace: " + ex.StackTrace;
                }
                Logger(error, logwrite);
            }
        }

        /// <summary>
        /// Opens the workbook through OLE DB and generates one page for each table the provider
        /// reports, in schema order. All the work for a sheet happens inside the loop: read its
        /// rows, add ids, write the C# layers, then build and save the HTML. An exception that
        /// escapes any step is logged and rethrown, which stops the sheets after it.
        /// </summary>
        private void LoadDataTableFromExcel(string conStr, StreamWriter logwrite)
        {
            try
            {
                using (OleDbConnection conn = new OleDbConnection(conStr))
                {
                    using (OleDbCommand cmd = new OleDbCommand())
                    {
                        using (OleDbDataAdapter odda = new OleDbDataAdapter())
                        {
                            //Binding the connection to the commands
                            cmd.Connection = conn;

                            //Opening the connection
                            conn.Open();

                            //fetching the list of worksheet name dynamically
                            DataTable dtSheetName = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
                            for (int count = 0; count < dtSheetName.Rows.Count; count++)
                            {   //Fetching the sheet name one by one which was read from excel 
                                //Instantiating datatable object
                                DataTable dt = new DataTable();
                                // TABLE_NAME is the provider's name for the sheet. The select
                                // below puts it in brackets and doubles any ] inside, so the name
                                // stays a single identifier even when it contains spaces or
                                // quotes.
                                sheetName = dtSheetName.Rows[count]["TABLE_NAME"].ToString();
                                //Creating sql query for fetching the rows out of worksheet
                                cmd.CommandText = "SELECT * From [" + sheetName.Replace("]", "]]") + "]";

                                //Binding the sql query to adapter
                                odda.SelectCommand = cmd;

                                //Filling the datatable with data 
                                odda.Fill(dt);
                                // The ControlId column is added only to sheets that have rows. An
                                // empty sheet still goes through the generators, which then write
                                // classes and a page with no controls.
                                if (dt.Rows.Count > 0)
                                {
                                    // Declare DataColumn and DataRow variables.
                                    DataColumn column;
                                    //Create new DataColumn, set DataType, ColumnName and add to DataTable.    
                                    column = new DataColumn("ControlId", typeof(string));
                                    // Add the Column to the DataColumnCollection.
                                    dt.Columns.Add(column);
                                    //Uniquefy and assign controlid to each row grouped by controltype
                                    GenerateControlId(ref dt);
                                }
                                //Constructing the web ui
                                pageName = Regex.Replace(sheetName, "[^a-zA-Z0-9_.]+", string.Empty,RegexOptions.Compiled);
                                //Constructing the Data Engine
                                ConstructDataEngine(dt,logwrite);
                                // pageName has just been set from the sheet name with every run of
                                // characters other than letters, digits, underscore and dot
                                // removed, so 'Login Page$' gives LoginPage. GenerateHTML returns
                                // an empty string when it fails. No page is saved then, although
                                // the scripts and C# files may already exist.
                                string content = GenerateHTML(dt, sheetName, logwrite);
                                if (!string.IsNullOrEmpty(content))
                                {
                                    SaveAsHTML(content);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged and rethrown. ImportExcel has no catch, so the click handler reports the
                // error.
                if (!String.IsNullOrEmpty(ex.Message))
                {
                    error = "Message: " + ex.Message;
                }
                if (ex.InnerException != null)
                {
                    error += Environment.NewLine + "InnerException: " + ex.InnerException;
                }
                if (!String.IsNullOrEmpty(ex.StackTrace))
                {
                    error += Environment.NewLine + "StackTrace: " + ex.StackTrace;
                }
                Logger(error, logwrite);
                throw;
            }
        }

        /// <summary>
        /// Gives each row a ControlId built from its DisplayText, with every character other than
        /// letters, digits and underscore removed, plus a short prefix for the control type. Rows
        /// of other types, such as form, column or startradio, keep the bare cleaned text. A row
        /// whose id is already taken gets its row index appended.
        /// </summary>
        private void GenerateControlId(ref DataTable dt)
        {
            //fetching the controls into its logical group
            int i;
            string id = string.Empty;
            for (i = 0; i < dt.Rows.Count; i++)
            {
                //Remove alphanumeric and spl characters from controlname
                id = Regex.Replace(dt.Rows[i]["DisplayText"].ToString(), "[^a-zA-Z0-9_]+", string.Empty, RegexOptions.Compiled);
                // A row whose DisplayText has no usable characters gets no ControlId; its cell
                // stays DBNull, which GenerateUIProperties later reads through
                // Common.ConvertToString.
                if(id!=string.Empty)
                {
                    //Distinct controlid based on controltype and special naming convention
                    switch (dt.Rows[i]["Control Type"].ToString().ToLower())
                    {
                        // Example: textbox text First Name becomes txtFirstName, and button text
                        // Save! becomes btnSave.
                        case "label":
                            {
                                id = "lbl" + id; break;
                            }

                        case "grid":
                            {
                                id = "grd" + id; break;
                            }

                        case "textbox":
                            {
                                id = "txt" + id; break;
                            }

                        case "button":
                            {
                                id = "btn" + id; break;
                            }

                        case "checkbox":
                            {
                                id = "chk" + id; break;
                            }

                        case "radio":
                            {
                                id = "rdo" + id; break;
                            }
                        case "img":
                            {
                                id = "img" + id; break;
                            }
                        case "textarea":
                            {
                                id = "txtarea" + id; break;
                            }
                        case "file":
                            {
                                id = "filectrl" + id; break;
                            }
                        case "select":
                            {
                                id = "select" + id; break;
                            }
                    }
                    // Searches the whole table, not only earlier rows, for a row that already
                    // holds this id. Field<string> returns null for rows that do not have an id
                    // yet, so those rows never match.
                    var existingResults = (from x in dt.AsEnumerable()
                                           where x.Field<string>("ControlId") == id
                                           select x).FirstOrDefault();
                    if (existingResults == null)
                    {
                        dt.Rows[i]["ControlId"] = id;
                    }
                    else
                    {
                        // A duplicate gets its zero-based row index appended. If rows 2 and 5 are
                        // both textboxes named First Name, row 2 gets txtFirstName and row 5 gets
                        // txtFirstName5.
                        dt.Rows[i]["ControlId"] = id + i;
                    }
                }                
            }
        }

        /// <summary>
        /// Writes the C# side for the current sheet in dependency order. The data layer model,
        /// interface and repository come first, then the business interface and repository that
        /// call them, then the API controller that calls the business layer. Each writer catches
        /// its own errors, so one failing file does not stop the others.
        /// </summary>
        private void ConstructDataEngine(DataTable dt,StreamWriter logwrite)
        {
            ConstructDALLayer(dt, logwrite);
            ConstructBALLayer(dt,logwrite);
            ConstructWebAPIService(logwrite);
        }

        /// <summary>
        /// The model comes first because the interface and repository name its type. All three read
        /// pageName, so they must run after it is set for the sheet.
        /// </summary>
        private void ConstructDALLayer(DataTable dt,StreamWriter logwrite)
        {
            ConstructDALmodel(dt,logwrite);
            ConstructDALInterface(logwrite);
            ConstructDALRepository(dt,logwrite);
        }

        /// <summary>
        /// Writes &lt;WebAPI folder&gt;/&lt;pageName&gt;Controller.cs, which holds class
        /// &lt;pageName&gt;APIController with a single Get that builds the model through the
        /// business repository. Web API drops the Controller suffix, so this class is reached as
        /// &lt;pageName&gt;API. That is the same name GenerateHTMLControls puts in place of
        /// DefaultAPI in the service script.
        /// </summary>
        private void ConstructWebAPIService(StreamWriter logwrite)
        {
            try
            {
                //Dynamically Creating new web Service using StreamWriter
                using (StreamWriter sw = new StreamWriter(appPath + Constants.TEMPLATEPATH + ConfigurationManager.AppSettings["WebAPIFolderName"] + "/" + pageName + "Controller" + "." + "cs" + ""))
                {
                    //Appending the Usings
                    string str = "using" + " " + "System" + "." + "Web" + "." + "Http" + ";"; sw.WriteLine(str);
                    // These using lines repeat the namespaces the business and data generators
                    // declare: AngularTemplate followed by the configured folder names. The folder
                    // settings therefore have to read the same for every generator.
                    str = "using" + " " + "AngularTemplate" + "." + ConfigurationManager.AppSettings["BusinessLayerFolderName"] + "." + ConfigurationManager.AppSettings["BusinessRepositoryFolderName"] + ";"; sw.WriteLine(str);
                    str = string.Empty;
                    str = "using" + " " + "AngularTemplate" + "." + ConfigurationManager.AppSettings["BusinessLayerFolderName"] + "." + ConfigurationManager.AppSettings["BusinessInterfaceFolderName"] +  ";"; sw.WriteLine(str);
                    str = string.Empty;
                    str = "using" + " " + "AngularTemplate" + "." + ConfigurationManager.AppSettings["DataLayerFolderName"] + "." + ConfigurationManager.AppSettings["DataLayerModelFolderName"] + ";"; sw.WriteLine(str);

                    sw.WriteLine(" ");
                    //NameSpace to contain the web services
                    str = "namespace" + " " + "AngularTemplate" + "." + ConfigurationManager.AppSettings["WebAPIFolderName"];

                    sw.WriteLine(str);
                    //StartBracket
                    sw.WriteLine("{");
                    str = string.Empty;

                    //Add class name to contain all the web methods
                    str = SetSpacing(4) + "public" + " " + "class" + " " + pageName + "API" + "Controller" + " " + ":" + " " + "ApiController";
                    sw.WriteLine(str);
                    //StartBracket
                    sw.WriteLine(SetSpacing(4) + "{");

                    //Constructing Web method-1
                    str = string.Empty;
                    // Get returns the model type, named as pageName followed by the value of the
                    // DataLayerModelClassNamePrefix setting. The data layer interface and
                    // repository use the same name.
                    str = SetSpacing(8) + "public" + " " + pageName + ConfigurationManager.AppSettings["DataLayerModelClassNamePrefix"] + " " + "Get" + "(" + ")";
                    sw.WriteLine(str);
                    sw.WriteLine(SetSpacing(8) + "{");
                    //Creating a new object to the business model
                    str = string.Empty;
                    str =SetSpacing(12)+ pageName + ConfigurationManager.AppSettings["DataLayerModelClassNamePrefix"] + " " + "objectmodel" + " " + "=" + " " + "new" + " " + pageName + ConfigurationManager.AppSettings["DataLayerModelClassNamePrefix"] + "(" + ")" + ";";
                    sw.WriteLine(str);
                    str = string.Empty;
                    //Creating a new object to the business repository
                    str = SetSpacing(12) + "I" + pageName + ConfigurationManager.AppSettings["BusinessLayerInterfaceNameSuffix"] + " " + "objRepository" + " " + "=" + " " + "new" + " " + pageName + ConfigurationManager.AppSettings["BusinessLayerInterfaceNameSuffix"] + ConfigurationManager.AppSettings["BusinessLayerClassNameSuffix"] + "(" + ")" + ";";
                    // The repository variable is typed by the business interface
                    // I<pageName><BusinessLayerInterfaceNameSuffix> and created as
                    // <pageName><BusinessLayerInterfaceNameSuffix><BusinessLayerClassNameSuffix>.
                    // These are the exact names ConstructBALInterface and ConstructBALRepository
                    // give those types.
                    sw.WriteLine(str);
                    str = string.Empty;
                    //Calling data from repositories
                    str= SetSpacing(12) + "return" + " " + "objRepository" + "." + "GetBussinessData" + "(" + ")" + ";";
                    // GetBussinessData is spelled exactly as the business interface declares it.
                    // The generated call compiles only while both generators write the same name.
                    sw.WriteLine(str);
                    str = SetSpacing(8)+ "}";
                    sw.WriteLine(str);
                    sw.WriteLine(SetSpacing(4)+ "}");
                    sw.WriteLine("}");
                }
            }
            catch (Exception ex)
            {
                // A failure leaves the controller file partly written or absent. It is logged, and
                // the sheet's HTML is still generated.
                if (!String.IsNullOrEmpty(ex.Message))
                {
                    error = "Message: " + ex.Message;
                }
                if (ex.InnerException != null)
                {
                    error += Environment.NewLine + "InnerException: " + ex.InnerException;
                }
                if (!String.IsNullOrEmpty(ex.StackTrace))
                {
                    error += Environment.NewLine + "StackTrace: " + ex.StackTrace;
                }
                Logger(error, logwrite);
            }
        }

        /// <summary>
        /// Writes the data layer model class in namespace
        /// AngularTemplate.&lt;DataLayerFolderName&gt;.&lt;DataLayerModelFolderName&gt;. It holds
        /// one public auto-property per data-bound row, built by ConstructModelProperties.
        /// </summary>
        private void ConstructDALmodel(DataTable dt, StreamWriter logwrite)
        {
            try
            {
                //Dynamically Creating new class using StreamWriter
                using (StreamWriter sw = new StreamWriter(appPath + Constants.TEMPLATEPATH + ConfigurationManager.AppSettings["DataLayerFolderName"] + "/" + ConfigurationManager.AppSettings["DataLayerModelFolderName"] + "/" + pageName + ConfigurationManager.AppSettings["DataLayerModelClassNamePrefix"] + ".cs" + ""))
                {
                    //Appending the Usings
                    string str = "using" + " " + "System" + ";";
                    sw.WriteLine(str);
                    str = string.Empty;
                    str = "using" + " " + "System" + "." + "Collections" + "." + "Generic" + ";";
                    sw.WriteLine(str);
                    str = string.Empty;
                    str = "using" + " " + "System" + "." + "Linq" + ";";
                    sw.WriteLine(str);
                    str = string.Empty;
                    str = "using" + " " + "System" + "." + "Web" + ";";
                    sw.WriteLine(str);
                    str = string.Empty;
                    str = "using" + " " + "System" + "." + "Data" + ";";
                    sw.WriteLine(str);
                    str = string.Empty;

                    //NameSpace to contain the classes
                    str = "namespace" + " " + "AngularTemplate" + "." + ConfigurationManager.AppSettings["DataLayerFolderName"] + "." + ConfigurationManager.AppSettings["DataLayerModelFolderName"];  
                    sw.WriteLine(str);
                    //StartBracket
                    sw.WriteLine("{");
                    str = string.Empty;

                    //Add class name 
                    str = SetSpacing(4) + "public" + " " + "class" + " " + pageName+ ConfigurationManager.AppSettings["DataLayerModelFolderName"];
                    // The class name here is built from the DataLayerModelFolderName setting. The
                    // file name and every other generated reference name this type with pageName
                    // plus DataLayerModelClassNamePrefix.
                    sw.WriteLine(str);
                    //StartBracket
                    sw.WriteLine(SetSpacing(4) + "{"); 
                    //Loop properties into class
                    sw.WriteLine(ConstructModelProperties(dt, logwrite).ToString());
                    //EndBracket
                    sw.WriteLine(SetSpacing(4) + "}");
                    sw.WriteLine("}");
                }
            }
            catch (Exception ex)
            {
                // Logged and swallowed; the data interface and repository are still written
                // afterwards.
                if (!String.IsNullOrEmpty(ex.Message))
                {
                    error = "Message: " + ex.Message;
                }
                if (ex.InnerException != null)
                {
                    error += Environment.NewLine + "InnerException: " + ex.InnerException;
                }
                if (!String.IsNullOrEmpty(ex.StackTrace))
                {
                    error += Environment.NewLine + "StackTrace: " + ex.StackTrace;
                }
                Logger(error, logwrite);
            }
        }

        /// <summary>
        /// Writes the data layer interface I&lt;pageName&gt;&lt;DataLayerInterfaceNameSuffix&gt;
        /// with a single method, GetData, which returns the page model. The file is named the same
        /// but without the leading I.
        /// </summary>
        private void ConstructDALInterface(StreamWriter logwrite)
        {
            try
            {
                //Dynamically Creating new interface using StreamWriter
                using (StreamWriter sw = new StreamWriter(appPath + Constants.TEMPLATEPATH + ConfigurationManager.AppSettings["DataLayerFolderName"] + "/" + ConfigurationManager.AppSettings["DataLayerInterfaceFolderName"] + "/" + pageName + ConfigurationManager.AppSettings["DataLayerInterfaceNameSuffix"] + ".cs" + ""))
                {
                    //Appending the Usings
                    string str = "using"+" "+"AngularTemplate" + "." + ConfigurationManager.AppSettings["DataLayerFolderName"] + "." + ConfigurationManager.AppSettings["DataLayerModelFolderName"] + ";"; sw.WriteLine(str);
                    str = string.Empty;

                    //NameSpace to contain the interfaces
                    str = "namespace" + " " + "AngularTemplate" + "." + ConfigurationManager.AppSettings["DataLayerFolderName"] + "." + ConfigurationManager.AppSettings["DataLayerInterfaceFolderName"];
                    sw.WriteLine(str);
                    //StartBracket
                    sw.WriteLine("{");
                    str = string.Empty;
                    
                    //Add class name 
                    str = SetSpacing(4) + "public" + " " + "interface" + " " + "I" + pageName + ConfigurationManager.AppSettings["DataLayerInterfaceNameSuffix"]; 
                    sw.WriteLine(str);
                    //StartBracket
                    sw.WriteLine(SetSpacing(4) + "{");

                    str = string.Empty;
                    // GetData has to keep this signature, because ConstructDALRepository
                    // implements it and ConstructBALRepository calls it.
                    str = SetSpacing(8) + pageName+ConfigurationManager.AppSettings["DataLayerModelClassNamePrefix"] + " " + "GetData" + "(" + ")" + ";";
                    sw.WriteLine(str);
                    sw.WriteLine(SetSpacing(4) + "}");
                    sw.WriteLine("}");
                }
            }
            catch (Exception ex)
            {
                if (!String.IsNullOrEmpty(ex.Message))
                {
                    error = "Message: " + ex.Message;
                }
                if (ex.InnerException != null)
                {
                    error += Environment.NewLine + "InnerException: " + ex.InnerException;
                }
                if (!String.IsNullOrEmpty(ex.StackTrace))
                {
                    error += Environment.NewLine + "StackTrace: " + ex.StackTrace;
                }
                Logger(error, logwrite);
            }
        }

        /// <summary>
        /// Writes the data repository &lt;pageName&gt;&lt;DataLayerClassNameSuffix&gt;, which
        /// implements the data interface. Its GetData creates the model, gives each data-bound
        /// property a default through ConstructDALRepositoryData, and returns the model.
        /// </summary>
        private void ConstructDALRepository(DataTable dt, StreamWriter logwrite)
        {
            try
            {
                //Dynamically Creating new class using StreamWriter
                using (StreamWriter sw = new StreamWriter(appPath + Constants.TEMPLATEPATH + ConfigurationManager.AppSettings["DataLayerFolderName"] + "/" + ConfigurationManager.AppSettings["DataRepositoryFolderName"] + "/" + pageName + ConfigurationManager.AppSettings["DataLayerClassNameSuffix"] + ".cs" + ""))
                {
                    //Appending the Usings
                    string str = "using" + " " + "System" + "." + "Collections" + "." + "Generic" + ";"; sw.WriteLine(str);
                    str = "using" + " " + "System" + "." + "Data" + ";"; sw.WriteLine(str);
                    str = "using" + " " + "AngularTemplate" + "." + ConfigurationManager.AppSettings["DataLayerFolderName"] + "." + ConfigurationManager.AppSettings["DataLayerModelFolderName"] + ";"; sw.WriteLine(str);
                    str = "using" + " " + "AngularTemplate" + "." + ConfigurationManager.AppSettings["DataLayerFolderName"] + "." + ConfigurationManager.AppSettings["DataLayerInterfaceFolderName"] + ";"; sw.WriteLine(str);
                    str = string.Empty;

                    //NameSpace to contain the classes
                    str = "namespace" + " " + "AngularTemplate" + "." + ConfigurationManager.AppSettings["DataLayerFolderName"] + "." + ConfigurationManager.AppSettings["DataRepositoryFolderName"]; 
                    sw.WriteLine(str);
                    //StartBracket
                    sw.WriteLine("{");
                    str = string.Empty;
                   
                    //Add class name 
                    str = SetSpacing(4) + "public" + " " + "class" + " " + pageName + ConfigurationManager.AppSettings["DataLayerClassNameSuffix"] + " " + ":" + " " + "I" + pageName + ConfigurationManager.AppSettings["DataLayerInterfaceNameSuffix"]; 
                    sw.WriteLine(str);
                    //StartBracket
                    sw.WriteLine(SetSpacing(4) + "{");

                    str = string.Empty;
                    str = SetSpacing(8) + "public" + " " + pageName + ConfigurationManager.AppSettings["DataLayerModelClassNamePrefix"] + " " + "GetData" + "(" + ")"; sw.WriteLine(str);
                    //StartBracket
                    sw.WriteLine(SetSpacing(8) + "{");

                    str = string.Empty;
                    // The model is created before the default assignments, which all start with
                    // objectmodel., so they have a target. ConstructDALRepositoryData also appends
                    // the return statement.
                    str = SetSpacing(12)+pageName+ ConfigurationManager.AppSettings["DataLayerModelClassNamePrefix"] + " " + "objectmodel" + " " + "=" + " " + "new" + " " + pageName + ConfigurationManager.AppSettings["DataLayerModelClassNamePrefix"] + "(" + ")" + ";";
                    sw.WriteLine(str);

                    sw.WriteLine(ConstructDALRepositoryData(dt, logwrite).ToString());

                    //END BRACKET
                    sw.WriteLine(SetSpacing(8) + "}");
                    sw.WriteLine(SetSpacing(4) + "}");
                    sw.WriteLine("}");
                }
            }
            catch (Exception ex)
            {
                // Logged and swallowed; the business layer generators run next regardless.
                if (!String.IsNullOrEmpty(ex.Message))
                {
                    error = "Message: " + ex.Message;
                }
                if (ex.InnerException != null)
                {
                    error += Environment.NewLine + "InnerException: " + ex.InnerException;
                }
                if (!String.IsNullOrEmpty(ex.StackTrace))
                {
                    error += Environment.NewLine + "StackTrace: " + ex.StackTrace;
                }
                Logger(error, logwrite);
            }
        }

        /// <summary>
        /// Builds the body lines of the generated GetData: one default assignment per row whose
        /// type has a model property, then return objectmodel. The defaults match the property
        /// types from ConstructModelProperties: null for grid, img and select, an empty string for
        /// textbox and textarea, and false for checkbox and radio. File rows get a string property
        /// but no line here, so they keep the string default.
        /// </summary>
        private StringBuilder ConstructDALRepositoryData(DataTable dt, StreamWriter logwrite)
        {
            // Uses its own enumerator over all rows. Rows that GenerateHTMLControls consumes
            // inside grid, checkbox and radio blocks are still seen here, while column and marker
            // rows match no case.
            IEnumerator items = dt.Rows.GetEnumerator();
            StringBuilder sb = new StringBuilder();
            StringBuilder localvariable = new StringBuilder();
            try
            {
                while (items.MoveNext())
                {
                    DataRow item = items.Current as DataRow;
                    // Example: a textbox row with ControlId txtName adds objectmodel.m_txtName="";
                    // indented twelve spaces, which places it inside the method body.
                    UIProperties uiProp = GenerateUIProperties(item, logwrite);
                    switch (uiProp.ControlType.ToLower())
                    {
                        case "grid":
                            {
                                sb.AppendLine(SetSpacing(12) + "objectmodel.m_" + uiProp.ControlId + "=null" + ";");
                                break;
                            }
                        case "textbox":
                            {
                                sb.AppendLine(SetSpacing(12) + "objectmodel.m_" + uiProp.ControlId + "=" + "\"" + "\"" + ";");
                                break;
                            }
                        case "checkbox":
                            {
                                sb.AppendLine(SetSpacing(12) + "objectmodel.m_" + uiProp.ControlId + "=false" + ";");
                                break;
                            }
                        case "radio":
                            {
                                sb.AppendLine(SetSpacing(12) + "objectmodel.m_" + uiProp.ControlId + "=false" + ";");
                                break;
                            }
                        case "img":
                            {
                                sb.AppendLine(SetSpacing(12) + "objectmodel.m_" + uiProp.ControlId + "=null" + ";");
                                break;
                            }
                        case "textarea":
                            {
                                sb.AppendLine(SetSpacing(12) + "objectmodel.m_" + uiProp.ControlId + "=" + "\"" + "\"" + ";");
                                break;
                            }
                        case "select":
                            {
                                sb.AppendLine(SetSpacing(12) + "objectmodel.m_" + uiProp.ControlId + "=null" + ";");
                                break;
                            }
                    }

                }
                // The return line is appended after the loop, so a sheet with no matching rows
                // still yields a method body that returns the model.
                sb.AppendLine(SetSpacing(12) + "return objectmodel" + ";");
            }
            catch (Exception ex)
            {
                // On failure the partial text is still returned and written into the repository
                // file, possibly without the return line.
                if (!String.IsNullOrEmpty(ex.Message))
                {
                    error = "Message: " + ex.Message;
                }
                if (ex.InnerException != null)
                {
                    error += Environment.NewLine + "InnerException: " + ex.InnerException;
                }
                if (!String.IsNullOrEmpty(ex.StackTrace))
                {
                    error += Environment.NewLine + "StackTrace: " + ex.StackTrace;
                }
                Logger(error, logwrite);
            }
            return sb;
        }

        /// <summary>
        /// Builds one auto-property line per data-bound row, named m_ plus the ControlId, so the
        /// names match the Angular bindings &lt;pageName&gt;.m_&lt;id&gt; and the
        /// response.data.m_&lt;id&gt; assignments. Grid and select become DataTable; textbox, img,
        /// textarea and file become string; checkbox and radio become bool. Label, button, form and
        /// marker rows add nothing.
        /// </summary>
        private StringBuilder ConstructModelProperties(DataTable dt, StreamWriter logwrite)
        {
            IEnumerator items = dt.Rows.GetEnumerator();
            StringBuilder sb = new StringBuilder();
            try
            {
                while (items.MoveNext())
                {
                    DataRow item = items.Current as DataRow;
                    // Example: a checkbox row with ControlId chkAgree yields public bool
                    // m_chkAgree { get; set; } indented eight spaces.
                    UIProperties uiProp = GenerateUIProperties(item, logwrite);

                    switch (uiProp.ControlType.ToLower())
                    {
                        case "grid":
                            {
                                sb.AppendLine(SetSpacing(8) + "public"+" "+ "DataTable" + " " + "m_" + uiProp.ControlId + " " + "{" + " " + "get" + ";" + " " + "set" + ";" + " " + "}"); 
                                break;
                            }
                        case "textbox":
                            {
                                sb.AppendLine(SetSpacing(8) + "public" + " " + "string" + " " + "m_" + uiProp.ControlId + " " + "{" + " " + "get" + ";" + " " + "set" + ";" + " " + "}");
                                break;
                            }
                        case "checkbox":
                            {
                                sb.AppendLine(SetSpacing(8) + "public" + " " + "bool" + " " + "m_" + uiProp.ControlId + " " + "{" + " " + "get" + ";" + " " + "set" + ";" + " " + "}"); 
                                break;
                            }
                        case "radio":
                            {
                                sb.AppendLine(SetSpacing(8) + "public" + " " + "bool" + " " + "m_" + uiProp.ControlId + " " + "{" + " " + "get" + ";" + " " + "set" + ";" + " " + "}"); 
                                break;
                            }
                        case "img":
                            {
                                sb.AppendLine(SetSpacing(8) + "public" + " " + "string" + " " + "m_" + uiProp.ControlId + " " + "{" + " " + "get" + ";" + " " + "set" + ";" + " " + "}"); 
                                break;
                            }
                        case "textarea":
                            {
                                sb.AppendLine(SetSpacing(8) + "public" + " " + "string" + " " + "m_" + uiProp.ControlId + " " + "{" + " " + "get" + ";" + " " + "set" + ";" + " " + "}"); 
                                break;
                            }
                        case "file":
                            {
                                sb.AppendLine(SetSpacing(8) + "public" + " " + "string" + " " + "m_" + uiProp.ControlId + " " + "{" + " " + "get" + ";" + " " + "set" + ";" + " " + "}"); 
                                break;
                            }
                        case "select":
                            {
                                sb.AppendLine(SetSpacing(8) + "public" + " " + "DataTable" + " " + "m_" + uiProp.ControlId + " " + "{" + " " + "get" + ";" + " " + "set" + ";" + " " + "}");
                                break;
                            }
                    }

                }
            }
            catch (Exception ex)
            {
                // The lines built before the failure are still returned, so the model class is
                // written with only those properties.
                if (!String.IsNullOrEmpty(ex.Message))
                {
                    error = "Message: " + ex.Message;
                }
                if (ex.InnerException != null)
                {
                    error += Environment.NewLine + "InnerException: " + ex.InnerException;
                }
                if (!String.IsNullOrEmpty(ex.StackTrace))
                {
                    error += Environment.NewLine + "StackTrace: " + ex.StackTrace;
                }
                Logger(error, logwrite);
            }
            return sb;
        }

        /// <summary>
        /// Business layer: the interface is written first, then the repository class that
        /// implements it.
        /// </summary>
        private void ConstructBALLayer(DataTable dt, StreamWriter logwrite)
        {
            ConstructBALInterface(logwrite);
            ConstructBALRepository(dt, logwrite);
        }

        /// <summary>
        /// Writes I&lt;pageName&gt;&lt;BusinessLayerInterfaceNameSuffix&gt; in namespace
        /// AngularTemplate.&lt;BusinessLayerFolderName&gt;.&lt;BusinessInterfaceFolderName&gt;. It
        /// has one method, GetBussinessData, which returns the page model; the using line imports
        /// the data layer model namespace for that type.
        /// </summary>
        private void ConstructBALInterface(StreamWriter logwrite)
        {
            try
            {
                //Dynamically Creating new interface using StreamWriter
                using (StreamWriter sw = new StreamWriter(appPath + Constants.TEMPLATEPATH + ConfigurationManager.AppSettings["BusinessLayerFolderName"] + "/" + ConfigurationManager.AppSettings["BusinessInterfaceFolderName"] + "/" + "I" + pageName + ConfigurationManager.AppSettings["BusinessLayerInterfaceNameSuffix"] + ".cs" + ""))
                {
                    //Appending the Usings
                    string str = "using"+" " + "AngularTemplate" + "." + ConfigurationManager.AppSettings["DataLayerFolderName"] + "." + ConfigurationManager.AppSettings["DataLayerModelFolderName"] + ";";
                    sw.WriteLine(str);
                    str = string.Empty;
                    sw.WriteLine(" ");
                    str = string.Empty;
                    //NameSpace to contain the interfaces
                    str = "namespace" + " " + "AngularTemplate" + "." + ConfigurationManager.AppSettings["BusinessLayerFolderName"] + "." + ConfigurationManager.AppSettings["BusinessInterfaceFolderName"];
                    sw.WriteLine(str);
                    //StartBracket
                    sw.WriteLine("{");
                    str = string.Empty;
                    
                    //Add class name 
                    str = SetSpacing(4) + "public" + " " + "interface" + " " + "I" + pageName + ConfigurationManager.AppSettings["BusinessLayerInterfaceNameSuffix"]; 
                    sw.WriteLine(str);
                    //StartBracket
                    sw.WriteLine(SetSpacing(4) + "{");

                    str = string.Empty;
                    // This name and return type are what the generated API controller calls and
                    // what ConstructBALRepository implements.
                    str = SetSpacing(8) + pageName + ConfigurationManager.AppSettings["DataLayerModelClassNamePrefix"] + " " + "GetBussinessData" + "(" + ")" + ";";
                    sw.WriteLine(str);
                    sw.WriteLine(SetSpacing(4) + "}");
                    sw.WriteLine("}");
                }
            }
            catch (Exception ex)
            {
                // Logged and swallowed; the business repository and the API controller are still
                // written.
                if (!String.IsNullOrEmpty(ex.Message))
                {
                    error = "Message: " + ex.Message;
                }
                if (ex.InnerException != null)
                {
                    error += Environment.NewLine + "InnerException: " + ex.InnerException;
                }
                if (!String.IsNullOrEmpty(ex.StackTrace))
                {
                    error += Environment.NewLine + "StackTrace: " + ex.StackTrace;
                }
                Logger(error, logwrite);
            }
        }

        /// <summary>
        /// Writes the business repository
        /// &lt;pageName&gt;&lt;BusinessLayerInterfaceNameSuffix&gt;&lt;BusinessLayerClassNameSuffix&gt;,
        /// which implements the business interface. Its GetBussinessData gets the model from an
        /// object typed by the data layer interface and returns it.
        /// </summary>
        private void ConstructBALRepository(DataTable dt, StreamWriter logwrite)
        {
            try
            {
                //Dynamically Creating new class using StreamWriter
                using (StreamWriter sw = new StreamWriter(appPath + Constants.TEMPLATEPATH + ConfigurationManager.AppSettings["BusinessLayerFolderName"] + "/" + ConfigurationManager.AppSettings["BusinessRepositoryFolderName"]+"/"+ pageName + ConfigurationManager.AppSettings["BusinessLayerInterfaceNameSuffix"] + ConfigurationManager.AppSettings["BusinessLayerClassNameSuffix"] + "." + "cs"))
                {
                    //Appending the Usings
                    string str = "using" + " " + "AngularTemplate" + "." + ConfigurationManager.AppSettings["BusinessLayerFolderName"] + "." + ConfigurationManager.AppSettings["BusinessInterfaceFolderName"] + ";"; sw.WriteLine(str);
                    str = string.Empty;
                    str = "using"+" "+"AngularTemplate" + "." + ConfigurationManager.AppSettings["DataLayerFolderName"] + "." + ConfigurationManager.AppSettings["DataRepositoryFolderName"] + ";"; sw.WriteLine(str);
                    str = string.Empty;
                    str = "using" + " " + "AngularTemplate" + "." + ConfigurationManager.AppSettings["DataLayerFolderName"] + "." + ConfigurationManager.AppSettings["DataLayerInterfaceFolderName"] + ";"; sw.WriteLine(str);
                    str = string.Empty;
                    str = "using" + " " + "AngularTemplate" + "." + ConfigurationManager.AppSettings["DataLayerFolderName"] + "." + ConfigurationManager.AppSettings["DataLayerModelFolderName"] + ";"; sw.WriteLine(str);
                    
                    sw.WriteLine(" ");
                    //NameSpace to contain the classes
                    str = "namespace" + " " + "AngularTemplate" + "." + ConfigurationManager.AppSettings["BusinessLayerFolderName"] + "." + ConfigurationManager.AppSettings["BusinessRepositoryFolderName"];
                    sw.WriteLine(str);
                    //StartBracket
                    sw.WriteLine("{");
                    str = string.Empty;
                    
                    //Add class name 
                    str = SetSpacing(4) + "public" + " " + "class" + " " + pageName + ConfigurationManager.AppSettings["BusinessLayerInterfaceNameSuffix"] + ConfigurationManager.AppSettings["BusinessLayerClassNameSuffix"]+" "+ ":" + " " + "I" + pageName + ConfigurationManager.AppSettings["BusinessLayerInterfaceNameSuffix"];
                    sw.WriteLine(str);
                    //StartBracket
                    sw.WriteLine(SetSpacing(4) + "{");

                    //Call the interface method
                    //Bussiness Data Layer
                    str = string.Empty;
                    str = SetSpacing(8)+ "public" + " " + pageName +ConfigurationManager.AppSettings["DataLayerModelClassNamePrefix"] + " " + "GetBussinessData" + "(" + ")";
                    sw.WriteLine(str);
                    //StartBracket
                    sw.WriteLine(SetSpacing(8) + "{");

                    str = string.Empty;
                    str = SetSpacing(10) + pageName + ConfigurationManager.AppSettings["DataLayerModelClassNamePrefix"] + " " + "objectmodel" + " " + "=" + " " + "new" + " " + pageName + ConfigurationManager.AppSettings["DataLayerModelClassNamePrefix"] + "(" + ")" + ";";
                    sw.WriteLine(str);
                    str = string.Empty;
                    // The object behind the data interface is created from pageName plus the
                    // BusinessLayerClassNameSuffix setting. GetData is then called through the
                    // interface type I<pageName><DataLayerInterfaceNameSuffix>.
                    str = SetSpacing(10) + "I" + pageName +ConfigurationManager.AppSettings["DataLayerInterfaceNameSuffix"]+" "+"objRepository"+" "+"="+" "+ "new"+" "+pageName+ ConfigurationManager.AppSettings["BusinessLayerClassNameSuffix"]+"("+")"+";";
                    sw.WriteLine(str);
                    str = string.Empty;
                    // The model created just above is replaced by the one GetData returns.
                    str = SetSpacing(10) + "objectmodel" + " " + "=" + " " + "objRepository" + "." + "GetData" + "(" + ")" + ";";
                    sw.WriteLine(str);
                    str = string.Empty;
                    str = SetSpacing(10) + "return" +" "+ "objectmodel" + ";";
                    sw.WriteLine(str);


                    str = SetSpacing(8) + "}";
                    sw.WriteLine(str);

                    str = SetSpacing(4) + "}";
                    sw.WriteLine(str);
                    str = "}";
                    sw.WriteLine(str);
                }
            }
            catch (Exception ex)
            {
                // Logged and swallowed; ConstructWebAPIService still runs next.
                if (!String.IsNullOrEmpty(ex.Message))
                {
                    error = "Message: " + ex.Message;
                }
                if (ex.InnerException != null)
                {
                    error += Environment.NewLine + "InnerException: " + ex.InnerException;
                }
                if (!String.IsNullOrEmpty(ex.StackTrace))
                {
                    error += Environment.NewLine + "StackTrace: " + ex.StackTrace;
                }
                Logger(error, logwrite);
            }
        }

        /// <summary>
        /// Returns a string of spaceParam spaces, used to indent generated C#: 4 for class lines, 8
        /// for members and 12 for method bodies. A count of zero or less gives an empty string.
        /// </summary>
        private string SetSpacing(int spaceParam)
        {
            string strSpaceParam = string.Empty;
            for (int i = 0; i < spaceParam; i++)
            {
                strSpaceParam += " ";
            }
            return strSpaceParam;
        }

        /// <summary>
        /// Rebuilds the Compile and Content include lists of the template project file from what is
        /// on disk after generation. Every Compile Include line is dropped except the
        /// WebApiConfig.cs anchor, Global.asax.cs and AssemblyInfo.cs, and one entry per .cs file
        /// is inserted after the anchor. Content lines are handled the same way around the
        /// Global.asax entry, using .js, .html and .css files. Files deleted by CreateDirectories
        /// therefore drop out of the project.
        /// </summary>
        private void UpdateCsProjFile(StreamWriter logwrite)
        {
            try
            {
                // Names that stay as fixed project entries and must not be inserted a second time
                // from the disk scan.
                ArrayList newCS = new ArrayList();
                newCS.Add("WebApiConfig.cs");
                newCS.Add("Global.asax.cs");
                newCS.Add("AssemblyInfo.cs");

                List<string> arrLine;

                string strLine = string.Empty;
                // The whole project file is read into a list, so lines can be inserted and removed
                // in place while the loop walks it by index.
                arrLine = File.ReadAllLines(appPath + Constants.TEMPLATEPATH + "/" + "AngularTemplate" + ".csproj").ToList();

                for (int i = 0; i < arrLine.Count; i++)
                {
                    if (arrLine[i].Contains("Compile Include"))
                    {
                        // The line naming WebApiConfig.cs is the anchor. If the project has no
                        // such line, no .cs entries are inserted, but the other Compile lines are
                        // still removed.
                        if (arrLine[i].Contains("WebApiConfig.cs"))
                        {
                            // Every .cs below the template folder is listed, including the
                            // generated layers. Files whose immediate folder is named Debug are
                            // skipped.
                            string[] files = Directory.GetFiles(appPath + Constants.TEMPLATEPATH, "*.cs", SearchOption.AllDirectories);
                            foreach (var f in files)
                            {
                                // Every listed path starts with the exact template path passed to
                                // GetFiles. Replacing that prefix with a comma and taking the text
                                // after it gives the relative path, with any leading forward
                                // slashes trimmed. For example, <template path>Sub\File.cs yields
                                // Sub\File.cs.
                                strLine = f; string fData = strLine.Replace(Constants.TEMPLATEPATH, ",");
                                if (Directory.GetParent(strLine).Name != "Debug" && !newCS.Contains(Path.GetFileName(strLine)))
                                {
                                    if (fData.Split(",".ToCharArray()).Length > 1)
                                    {
                                        fData = "<" + "Compile Include" + "=" + "\"" + fData.Split(",".ToCharArray())[1].TrimStart('/') + "\"" + "/" + ">";
                                        arrLine.Insert(i + 1, fData);
                                        // Moving i past the inserted line keeps the loop from
                                        // visiting it; otherwise the new Compile line would fall
                                        // into the removal branch below. Each insert goes at i +
                                        // 1, so the entries appear in the order they were listed.
                                        i++;
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (!arrLine[i].Contains("Global.asax.cs") && !arrLine[i].Contains("AssemblyInfo.cs"))
                            {
                                // Any other Compile line is removed, and i steps back so that the
                                // line which moved into this slot is examined on the next
                                // iteration.
                                arrLine.Remove(arrLine[i]);
                                i--;
                            }
                        }
                    }
                    if (arrLine[i].Contains("Content Include"))
                    {
                        // Global.asax is the Content anchor. After it, every .js, .html and .css
                        // file below the template folder is inserted, matched case-sensitively by
                        // extension, using the same relative-path step.
                        if (arrLine[i].Contains("Global.asax"))
                        {
                            var files = Directory.EnumerateFiles(appPath + Constants.TEMPLATEPATH, "*.*", SearchOption.AllDirectories).Where(s => s.EndsWith(".js") || s.EndsWith(".html") || s.EndsWith(".css"));
                            foreach (var f in files)
                            {
                                strLine = f; string fData = strLine.Replace(Constants.TEMPLATEPATH, ",");
                                if (Directory.GetParent(strLine).Name != "Debug")
                                {
                                    if (fData.Split(",".ToCharArray()).Length > 1)
                                    {
                                        fData = "<" + "Content Include" + "=" + "\"" + fData.Split(",".ToCharArray())[1].TrimStart('/') + "\"" + "/" + ">";
                                        arrLine.Insert(i + 1, fData);
                                        i++;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Content lines for Global.asax and the three Web config files are
                            // kept; every other Content line is removed.
                            if (!arrLine[i].Contains("Global.asax") && !arrLine[i].Contains("Web.config") && !arrLine[i].Contains("Web.Debug.config")
                                && !arrLine[i].Contains("Web.Release.config"))
                            {
                                arrLine.Remove(arrLine[i]);
                                i--;
                            }
                        }
                    }
                }


                // The edited lines overwrite the project file. A StreamWriter opened without
                // append truncates the file first.
                using (StreamWriter sw = new StreamWriter(appPath + Constants.TEMPLATEPATH + "AngularTemplate"+".csproj"))
                {
                    foreach (string fData in arrLine)
                    {
                        sw.WriteLine(fData);
                    }

                }
            }
            catch (Exception ex)
            {
                // A failure here is only logged, so the click handler still reports success.
                if (!String.IsNullOrEmpty(ex.Message))
                {
                    error = "Message: " + ex.Message;
                }
                if (ex.InnerException != null)
                {
                    error += Environment.NewLine + "InnerException: " + ex.InnerException;
                }
                if (!String.IsNullOrEmpty(ex.StackTrace))
                {
                    error += Environment.NewLine + "StackTrace: " + ex.StackTrace;
                }
                Logger(error, logwrite);
            }
        }

        /// <summary>
        /// Writes an AngularJS ng-messages block after a control that has any validation. The for
        /// value myform.&lt;id&gt;.$error ties it to that control's errors in the form named myform
        /// by GenerateForm. Each ng-message child holds the text for one key: required, minlength,
        /// maxlength, AlphasOnly, DigitsOnly or EmailOnly.
        /// </summary>
        private void GenerateHtmlErrorMessages(HtmlTextWriter writer, string controlid, string controlname, bool isrequired, int minlength, int maxlength, string pattern)
        {
            if (isrequired || minlength != 0 || maxlength != 0 || pattern != string.Empty)
            {
                writer.WriteLine();
                // HtmlTextWriter keeps added attributes until the next RenderBeginTag, so each
                // AddAttribute must come right before the tag it belongs to.
                writer.AddAttribute("for" , "myform" + "." + controlid + "." + "$error");
                writer.AddAttribute(HtmlTextWriterAttribute.Style, Constants.ERRORMSGSTYLE);
                writer.RenderBeginTag("ng-messages");
                if (isrequired)
                {
                    writer.AddAttribute("ng-message", "required");
                    writer.RenderBeginTag(HtmlTextWriterTag.Div);
                    writer.Write(string.Format(Constants.REQUIREDFIELDMSG, controlname));
                    writer.RenderEndTag();
                    writer.WriteLine();
                }
                if (minlength != 0)
                {
                    // The key is lowercased to minlength and maxlength, which are the names
                    // ng-minlength and ng-maxlength report under $error.
                    writer.AddAttribute("ng-message", "MinLength".ToLower());
                    writer.RenderBeginTag(HtmlTextWriterTag.Div);
                    writer.Write(string.Format(Constants.MINLENGTHMSG, controlname, minlength));
                    writer.RenderEndTag();
                    writer.WriteLine();
                }
                if (maxlength != 0)
                {
                    writer.AddAttribute("ng-message", "MaxLength".ToLower());
                    writer.RenderBeginTag(HtmlTextWriterTag.Div);
                    writer.Write(string.Format(Constants.MAXLENGTHMSG, controlname, maxlength));
                    writer.RenderEndTag();
                    writer.WriteLine();
                }
                // Only the exact texts Only Alphas, Only Numbers and Only Email produce a message.
                // Any other non-empty pattern opens the ng-messages block with no entry for it.
                if (pattern != string.Empty)
                {
                    if (pattern == "Only Alphas")
                    {
                        writer.AddAttribute("ng-message", "AlphasOnly");
                        writer.RenderBeginTag(HtmlTextWriterTag.Div);
                        writer.Write(string.Format(Constants.ALPHASONLYMSG, controlname));
                        writer.RenderEndTag();
                        writer.WriteLine();
                    }
                    // Example: pattern Only Numbers on txtAge adds a div with ng-message
                    // DigitsOnly whose text is DIGITSONLYMSG formatted with the display text.
                    if (pattern == "Only Numbers")
                    {
                        writer.AddAttribute("ng-message", "DigitsOnly");
                        writer.RenderBeginTag(HtmlTextWriterTag.Div);
                        writer.Write(string.Format(Constants.DIGITSONLYMSG, controlname));
                        writer.RenderEndTag();
                        writer.WriteLine();
                    }
                    if (pattern == "Only Email")
                    {
                        writer.AddAttribute("ng-message", "EmailOnly");
                        writer.RenderBeginTag(HtmlTextWriterTag.Div);
                        writer.Write(string.Format(Constants.EMAILONLYMSG, controlname));
                        writer.RenderEndTag();
                        writer.WriteLine();
                    }
                }
                // Closes the ng-messages element opened above.
                writer.RenderEndTag();
            }
        }

        /// <summary>
        /// Renders a labelled text input bound to &lt;pageName&gt;.m_&lt;ControlId&gt;, adds
        /// validation attributes and the matching error block, and records the $scope assignment
        /// that loads the field's value from the API response.
        /// </summary>
        private void GenerateTextbox(HtmlTextWriter writer, UIProperties uiProp, StreamWriter logwrite)
        {
            try
            {
                // Set before the checks, so it always holds this control's pattern.
                appendValidatorDirective = "validator-Pattern=\"" + uiProp.Pattern + "\"";
                writer.WriteLine("<" + "!" + "-" + "-" + "Html" + " " + "Snippet" + " " + "for" + " " + uiProp.ControlType + " " + "Control" + " " + uiProp.DisplayText + "-" + "Start" + "-" + "-" + ">");
                writer.AddAttribute(HtmlTextWriterAttribute.Type.ToString(), "text");
                writer.AddAttribute(HtmlTextWriterAttribute.Class.ToString(), "roundedTextBox");
                writer.AddAttribute(HtmlTextWriterAttribute.Id.ToString(), uiProp.ControlId);
                writer.AddAttribute(HtmlTextWriterAttribute.Name.ToString(), uiProp.ControlId);
                writer.AddStyleAttribute(HtmlTextWriterAttribute.Width.ToString(), uiProp.DisplaySizeInPixel);

                if (uiProp.IsRequired || uiProp.MinLength != 0 || uiProp.MaxLength != 0 || uiProp.Pattern != string.Empty)
                {
                    // The attribute name carries an extra attribute inside it, because the writer
                    // emits name="value". For pattern Only Numbers the output reads
                    // validator-Pattern="Only Numbers" ng-model="Login.m_txtAge". It is added
                    // whenever any validation applies, so a required field without a pattern gets
                    // validator-Pattern="".
                    writer.AddAttribute(appendValidatorDirective + " " + "ng-model", pageName + "." + "m_" + uiProp.ControlId);
                }
                else
                {
                    writer.AddAttribute("ng-model", pageName + "." + "m_" + uiProp.ControlId);
                }

                responseDataBuilder.AppendLine("//" + "$scope" + " " + "Variable" + " " + "for" + " " + "the" + " " + uiProp.ControlType + " " + "Control" + ":" + " " + uiProp.DisplayText);
                // Example: for page Login and id txtName this adds
                // $scope.Login.m_txtName=response.data.m_txtName; which GenerateHTML writes after
                // the init function.
                responseDataBuilder.AppendLine("$scope" + "." + pageName + "." + "m_" + uiProp.ControlId + "=" + "response" + "." + "data" + "." + "m_" + uiProp.ControlId + ";");

                if (uiProp.IsRequired)
                {
                    writer.AddAttribute("ng-required", "true");
                }
                if (!uiProp.IsVisible)
                {
                    writer.AddAttribute("ng-show", "false");
                }
                // Length attributes are written only for positive values, while the error block is
                // built for any non-zero value.
                if (uiProp.MinLength > 0)
                {
                    writer.AddAttribute("ng-minlength", uiProp.MinLength.ToString());
                }
                if (uiProp.MaxLength > 0)
                {
                    writer.AddAttribute("ng-maxlength", uiProp.MaxLength.ToString());
                }
                // The display text is written as plain text before the input. Pending attributes
                // are unaffected, since only RenderBeginTag consumes them.
                writer.Write(uiProp.DisplayText + " ");
                writer.RenderBeginTag(HtmlTextWriterTag.Input.ToString());
                writer.RenderEndTag();
                GenerateHtmlErrorMessages(writer, uiProp.ControlId, uiProp.DisplayText, uiProp.IsRequired, uiProp.MinLength, uiProp.MaxLength, uiProp.Pattern);
                writer.WriteLine();
                writer.WriteLine("<" + "!" + "-" + "-" + "Html" + " " + "Snippet" + " " + "for" + " " + uiProp.ControlType + " " + "Control" + " " + uiProp.DisplayText + "-" + "End" + "-" + "-" + ">");
                writer.WriteLine();
                // A br after each control's end comment stacks the controls vertically.
                writer.RenderBeginTag(HtmlTextWriterTag.Br);
                writer.RenderEndTag();
                writer.WriteLine();
            }
            catch (Exception ex)
            {
                if (!String.IsNullOrEmpty(ex.Message))
                {
                    error = "Message: " + ex.Message;
                }
                if (ex.InnerException != null)
                {
                    error += Environment.NewLine + "InnerException: " + ex.InnerException;
                }
                if (!String.IsNullOrEmpty(ex.StackTrace))
                {
                    error += Environment.NewLine + "StackTrace: " + ex.StackTrace;
                }
                Logger(error, logwrite);
            }
        }

        /// <summary>
        /// Renders a button whose ng-click calls $scope.var&lt;ControlId&gt;, and writes an empty
        /// handler with that name into the controller script so the click resolves. Buttons add no
        /// model property and no response assignment.
        /// </summary>
        private void GenerateButton(HtmlTextWriter writer, UIProperties uiProp, StreamWriter scriptwriter, StreamWriter logwrite)
        {
            try
            {
                scriptwriter.WriteLine("//" + uiProp.DisplayText + " " + "Click" + " " + "Event");
                // Example: id btnSave gives $scope.varbtnSave=function(){}; in the script and
                // ng-click="varbtnSave()" on the button.
                scriptwriter.WriteLine("$scope" + "." + "var" + uiProp.ControlId + "=" + "function" + "(" + ")" + "{" + "}" + ";");

                writer.WriteLine("<" + "!" + "-" + "-" + "Html" + " " + "Snippet" + " " + "for" + " " + uiProp.ControlType + " " + "Control" + " " + uiProp.DisplayText + "-" + "Start" + "-" + "-" + ">");
                writer.AddAttribute(HtmlTextWriterAttribute.Type.ToString(), "button");
                writer.AddAttribute(HtmlTextWriterAttribute.Id.ToString(), uiProp.ControlId);
                writer.AddStyleAttribute(HtmlTextWriterAttribute.Width.ToString(), uiProp.DisplaySizeInPixel);
                if (uiProp.IsRequired)
                {
                    writer.AddAttribute("ng-required", "true");
                }
                if (!uiProp.IsVisible)
                {
                    writer.AddAttribute("ng-show", "false");
                }
                writer.AddAttribute("ng-click", "var" + uiProp.ControlId + "(" + ")");
                writer.RenderBeginTag(HtmlTextWriterTag.Button.ToString());
                writer.Write(uiProp.DisplayText);
                writer.RenderEndTag();
                writer.WriteLine();
                writer.WriteLine("<" + "!" + "-" + "-" + "Html" + " " + "Snippet" + " " + "for" + " " + uiProp.ControlType + " " + "Control" + " " + uiProp.DisplayText + "-" + "End" + "-" + "-" + ">");
                writer.WriteLine();
                writer.RenderBeginTag(HtmlTextWriterTag.Br);
                writer.RenderEndTag();
                writer.WriteLine();
            }
            catch (Exception ex)
            {
                if (!String.IsNullOrEmpty(ex.Message))
                {
                    error = "Message: " + ex.Message;
                }
                if (ex.InnerException != null)
                {
                    error += Environment.NewLine + "InnerException: " + ex.InnerException;
                }
                if (!String.IsNullOrEmpty(ex.StackTrace))
                {
                    error += Environment.NewLine + "StackTrace: " + ex.StackTrace;
                }
                Logger(error, logwrite);
            }
        }

        /// <summary>
        /// Renders a grid from the grid row and the rows after it. It advances the same enumerator
        /// GenerateHTMLControls is using, turning each column row into a header cell, until it
        /// reaches an endgrid row. Rows consumed here are not seen by the outer loop; without an
        /// endgrid row, every remaining row of the sheet is consumed.
        /// </summary>
        private void GenerateGrid(HtmlTextWriter writer, IEnumerator enumerator, UIProperties uiProp, StreamWriter logwrite)
        {
            try
            {
                int columnLength = 0;
                List<string> columnlist = new List<string>();
                bool isEndGrid = false;
                writer.WriteLine("<" + "!" + "-" + "-" + "Html" + " " + "Snippet" + " " + "for" + " " + uiProp.ControlType + " " + "Control" + " " + uiProp.DisplayText + "-" + "Start" + "-" + "-" + ">");
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "listtable");
                writer.RenderBeginTag(HtmlTextWriterTag.Table);
                writer.RenderBeginTag(HtmlTextWriterTag.Thead);
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "tabletr");
                writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                responseDataBuilder.AppendLine("//" + "$scope" + " " + "Variable" + " " + "for" + " " + "the" + " " + uiProp.ControlType + " " + "Control" + ":" + " " + uiProp.DisplayText);
                responseDataBuilder.AppendLine("$scope" + "." + pageName + "." + "m_" + uiProp.ControlId + "=" + "response" + "." + "data" + "." + "m_" + uiProp.ControlId + ";");
                while (enumerator.MoveNext())
                {
                    DataRow item = enumerator.Current as DataRow;
                    UIProperties columnProp = GenerateUIProperties(item, logwrite);
                    switch (columnProp.ControlType.ToLower())
                    {
                        case "column":
                            {
                                writer.AddAttribute(HtmlTextWriterAttribute.Class, "tableheader");
                                if (!columnProp.IsVisible)
                                {
                                    writer.AddAttribute("ng-show", "false");
                                }
                                writer.RenderBeginTag(HtmlTextWriterTag.Th);
                                writer.Write(columnProp.DisplayText);
                                // The column's display text is also the property name each body
                                // cell reads from a row object, so it must work inside an Angular
                                // expression such as x.Name.
                                columnlist.Add(columnProp.DisplayText);
                                writer.RenderEndTag();
                                // columnLength always equals columnlist.Count, and
                                // GenerateMockRowsForGrid uses it as its loop bound.
                                columnLength += 1;
                                break;
                            }
                        case "endgrid":
                            {
                                isEndGrid = true;
                                break;
                            }
                    }
                    if (isEndGrid)
                    {
                        break;
                    }
                }
                // The tr and thead are closed before the body is written, so the tbody ends up
                // beside the thead inside the table.
                writer.RenderEndTag();//tr
                writer.RenderEndTag();//thead
                GenerateMockRowsForGrid(writer, columnLength, columnlist, uiProp.ControlId, logwrite);
                writer.RenderEndTag();//table
                writer.WriteLine();
                writer.WriteLine("<" + "!" + "-" + "-" + "Html" + " " + "Snippet" + " " + "for" + " " + uiProp.ControlType + " " + "Control" + " " + uiProp.DisplayText + "-" + "End" + "-" + "-" + ">");
                writer.WriteLine();
                writer.RenderBeginTag(HtmlTextWriterTag.Br);
                writer.RenderEndTag();
                writer.WriteLine();
            }
            catch (Exception ex)
            {
                if (!String.IsNullOrEmpty(ex.Message))
                {
                    error = "Message: " + ex.Message;
                }
                if (ex.InnerException != null)
                {
                    error += Environment.NewLine + "InnerException: " + ex.InnerException;
                }
                if (!String.IsNullOrEmpty(ex.StackTrace))
                {
                    error += Environment.NewLine + "StackTrace: " + ex.StackTrace;
                }
                Logger(error, logwrite);
            }
        }

        /// <summary>
        /// Writes a single template row with ng-repeat over &lt;pageName&gt;.m_&lt;controlid&gt;,
        /// so Angular repeats it for each item of the grid's data, and each cell shows {{
        /// x.&lt;column&gt; }}. For example, columns Name and Age for grdUsers on page Admin give x
        /// in Admin.m_grdUsers with cells {{ x.Name }} and {{ x.Age }}.
        /// </summary>
        private void GenerateMockRowsForGrid(HtmlTextWriter writer, int totalColumnIndex, List<string> columnlist, string controlid, StreamWriter logwrite)
        {
            try
            {
                writer.RenderBeginTag(HtmlTextWriterTag.Tbody);
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "tabletr");
                writer.AddAttribute("ng-repeat", "x in " + pageName + "." + "m_" + controlid);
                writer.RenderBeginTag(HtmlTextWriterTag.Tr);//Row
                for (int i = 0; i < totalColumnIndex; i++)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Class, "tableContent");
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.Write("{" + "{" + " " + "x" + "." + columnlist[i] + " " + "}" + "}");
                    writer.RenderEndTag();//td
                }
                writer.RenderEndTag();//Row
                writer.RenderEndTag();//tbody
            }
            catch (Exception ex)
            {
                if (!String.IsNullOrEmpty(ex.Message))
                {
                    error = "Message: " + ex.Message;
                }
                if (ex.InnerException != null)
                {
                    error += Environment.NewLine + "InnerException: " + ex.InnerException;
                }
                if (!String.IsNullOrEmpty(ex.StackTrace))
                {
                    error += Environment.NewLine + "StackTrace: " + ex.StackTrace;
                }
                Logger(error, logwrite);
            }
        }

        /// <summary>
        /// Renders a label row as a span with its id and width, followed by a line break. Labels
        /// get no binding, no script and no model property.
        /// </summary>
        private void GenerateLabels(HtmlTextWriter writer, UIProperties uiProp, StreamWriter logwrite)
        {
            try
            {
                writer.WriteLine();
                writer.AddStyleAttribute(HtmlTextWriterAttribute.Width.ToString(), uiProp.DisplaySizeInPixel);
                writer.AddAttribute(HtmlTextWriterAttribute.Id.ToString(), uiProp.ControlId);
                writer.RenderBeginTag(HtmlTextWriterTag.Span.ToString());
                writer.Write(uiProp.DisplayText + " ");
                writer.RenderEndTag();
                writer.WriteLine();
                writer.RenderBeginTag(HtmlTextWriterTag.Br);
                writer.RenderEndTag();
                writer.WriteLine();
            }
            catch (Exception ex)
            {
                if (!String.IsNullOrEmpty(ex.Message))
                {
                    error = "Message: " + ex.Message;
                }
                if (ex.InnerException != null)
                {
                    error += Environment.NewLine + "InnerException: " + ex.InnerException;
                }
                if (!String.IsNullOrEmpty(ex.StackTrace))
                {
                    error += Environment.NewLine + "StackTrace: " + ex.StackTrace;
                }
                Logger(error, logwrite);
            }
        }

        /// <summary>
        /// Opens the form named myform, which the error blocks refer to, with ng-init calling
        /// init(). The tag is left open, and GenerateHTML's closing calls close it. The sheet
        /// therefore needs exactly one form row, placed before the controls it should contain.
        /// </summary>
        private void GenerateForm(HtmlTextWriter writer, UIProperties uiProp, StreamWriter logwrite)
        {
            try
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Name, "myform");
                writer.AddAttribute("ng-init", "init()");
                // The position style depends on which of Left and Top renders as an empty string.
                // In the last branch both are written, for example Left:10px;top:20px;.
                if (uiProp.LeftAlign.ToString() != string.Empty && uiProp.TopAlign.ToString() == string.Empty)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "position: absolute;left:" + uiProp.LeftAlign.ToString() + "px;");
                }
                else if (uiProp.LeftAlign.ToString() == string.Empty && uiProp.TopAlign.ToString() != string.Empty)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "position: absolute;Top:" + uiProp.TopAlign.ToString() + "px;");
                }
                else
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "position: absolute;Left:" + uiProp.LeftAlign.ToString() + "px;" + "top:" + uiProp.TopAlign.ToString() + "px;");
                }
                writer.RenderBeginTag(HtmlTextWriterTag.Form);
            }
            catch (Exception ex)
            {
                if (!String.IsNullOrEmpty(ex.Message))
                {
                    error = "Message: " + ex.Message;
                }
                if (ex.InnerException != null)
                {
                    error += Environment.NewLine + "InnerException: " + ex.InnerException;
                }
                if (!String.IsNullOrEmpty(ex.StackTrace))
                {
                    error += Environment.NewLine + "StackTrace: " + ex.StackTrace;
                }
                Logger(error, logwrite);
            }
        }

        /// <summary>
        /// Writes the page to &lt;template path&gt;&lt;pageName&gt;.html as UTF-8. pageName is
        /// recomputed from sheetName with the same rule, so it matches the scripts written for this
        /// sheet.
        /// </summary>
        private void SaveAsHTML(string htmlContent)
        {
            pageName = Regex.Replace(sheetName, "[^a-zA-Z0-9_.]+", string.Empty,RegexOptions.Compiled);
            // OpenOrCreate finds no existing file in a normal run, because CreateDirectories
            // deleted every .html under the template folder.
            using (FileStream htmlfile = new FileStream(appPath + Constants.TEMPLATEPATH + pageName + ".html", FileMode.OpenOrCreate))
            {
                using (StreamWriter writer = new StreamWriter(htmlfile, System.Text.Encoding.UTF8))
                {
                    writer.WriteLine(htmlContent);
                }
            }
        }

        /// <summary>
        /// Builds one page for the current sheet. It writes the directive script, then writes the
        /// controller and service scripts while building the HTML in memory, and returns the HTML
        /// for SaveAsHTML. On any failure it logs, shows a message and returns an empty string, so
        /// no page is saved.
        /// </summary>
        private string GenerateHTML(DataTable dt, string sheetName, StreamWriter logwrite)
        {
            string strErrMsg = string.Empty; string html = string.Empty;
            try
            {
                StringWriter stringWriter = new StringWriter();
                // A fresh builder for each sheet keeps one page's $scope assignments out of the
                // next page's script.
                responseDataBuilder = new StringBuilder();
                // Reads the field this.sheetName rather than the parameter of the same name.
                // LoadDataTableFromExcel passes the field in, so both hold the same text.
                pageName = Regex.Replace(this.sheetName, "[^a-zA-Z0-9_.]+", string.Empty,RegexOptions.Compiled);

                #region directive Content
                //Directive
                using (StreamWriter directivewriter = new StreamWriter(appPath + Constants.TEMPLATEPATH + "ScriptLib/Directives/" + pageName + "directive.js"))
                {
                    // The directive file is closed before the script tags are listed, so its
                    // finished content is on disk when AddScriptReferences finds it. Both
                    // directives are registered on <pageName>module.
                    directivewriter.WriteLine("// Directive logic for file Upload");
                    directivewriter.WriteLine(pageName+"module" + "." +Constants.UPLOADDIRECTIVE);
                    directivewriter.WriteLine();
                    directivewriter.WriteLine("// Directive validation for AlphasOnly,DigitsOnly,EmailOnly");
                    directivewriter.WriteLine(pageName+ "module"+"."+Constants.PATTERNDIRECTIVE);
                }
                #endregion

                using (HtmlTextWriter htmlwriter = new HtmlTextWriter(stringWriter))
                {
                    //script
                    using (StreamWriter scriptwriter = new StreamWriter(appPath + Constants.TEMPLATEPATH + "ScriptLib/" + pageName+ "Controller" + ".js"))
                    {
                        // The placeholder myapp in the module declaration template is replaced
                        // with <pageName>module. The ng-app attribute, the directives and the
                        // service use that same name.
                        scriptwriter.WriteLine(Constants.MODULEDECLARATION.Replace("myapp", pageName+"module"));

                        htmlwriter.WriteLine("<" + "!" + "DOCTYPE" + " " + "html" + ">");
                        htmlwriter.AddAttribute("ng-app", pageName + "module");
                        htmlwriter.RenderBeginTag(HtmlTextWriterTag.Html);
                        htmlwriter.RenderBeginTag(HtmlTextWriterTag.Head);
                        htmlwriter.RenderBeginTag(HtmlTextWriterTag.Title);
                        // The title keeps spaces and drops only $ and single quotes, so 'Login
                        // Page$' shows as Login Page, while pageName is LoginPage.
                        htmlwriter.Write(Regex.Replace(this.sheetName, "[$']+", string.Empty, RegexOptions.Compiled));
                        htmlwriter.RenderEndTag();
                        htmlwriter.WriteLine();
                        // The service file is opened before the script tags are listed, so
                        // AddScriptReferences already finds it on disk. GenerateHTMLControls
                        // finishes its content.
                        using (StreamWriter servicewriter = new StreamWriter(appPath + Constants.TEMPLATEPATH + "ScriptLib/Service/" + pageName + "CommonService.js"))
                        {
                            //script and styles
                            AddScriptReferences(htmlwriter, appPath + Constants.TEMPLATEPATH + "ScriptLib", logwrite);
                            AddStyleReferences(htmlwriter, appPath + Constants.TEMPLATEPATH, logwrite);
                            htmlwriter.AddAttribute(HtmlTextWriterAttribute.Align, "center");
                            htmlwriter.RenderBeginTag(HtmlTextWriterTag.H1);
                            htmlwriter.Write(Regex.Replace(this.sheetName, "[$']+", string.Empty, RegexOptions.Compiled));
                            htmlwriter.RenderEndTag();
                            // Closes the head. The body then gets ng-controller
                            // <pageName>controller, the name registered in the controller script
                            // below.
                            htmlwriter.RenderEndTag();
                            htmlwriter.AddAttribute("ng-controller", pageName + "controller");
                            htmlwriter.RenderBeginTag(HtmlTextWriterTag.Body);

                            // An unnamed div wraps the controls, and the form row opens the form
                            // inside it.
                            htmlwriter.RenderBeginTag(HtmlTextWriterTag.Div);

                            //Service Write
                            servicewriter.WriteLine(pageName+"module" + Constants.SERVICE);

                            // Example for page Login: the controller declaration template with
                            // myapp replaced, followed by
                            // ('Logincontroller',['$scope','CommonService',
                            // function($scope,CommonService){. The function is left open for the
                            // handlers the controls write.
                            string scriptstring = Constants.CONTROLLERDECLARATION.Replace("myapp", pageName+"module") + "(" + "'" + pageName + "controller" + "'" + "," + "[" + "'" + "$scope" + "'" + "," + "'" + "CommonService"  + "'" + "," + " " + "function" + "(" + "$scope" + "," + "CommonService" + ")" + "{";
                            scriptwriter.WriteLine(scriptstring);
                            scriptwriter.WriteLine("//" + "Page" + " " + "Load" + " " + "Method");
                            this.scopearrayobject = "$scope" + "." + pageName + " " + "=" + " " + "{" + "}" + ";";
                            scriptwriter.WriteLine(scopearrayobject);

                            //HTML Content creation
                            GenerateHTMLControls(dt, htmlwriter, scriptwriter, servicewriter, logwrite);

                            // HtmlTextWriter closes tags from its own stack, so these four calls
                            // close form, div, body and html only when exactly one form tag is
                            // open at this point.
                            htmlwriter.RenderEndTag();//form
                            htmlwriter.RenderEndTag();//DIV
                            htmlwriter.RenderEndTag();//body
                            htmlwriter.RenderEndTag();//html
                            scriptwriter.WriteLine("//" + "Page" + " " + "Object" + " " + "Collection");

                            // INITFUNCTION is followed by the gathered $scope assignments and
                            // three closing lines, which end the constructs left open by the init
                            // function text and the controller declaration.
                            scriptwriter.WriteLine(Constants.INITFUNCTION);
                            scriptwriter.WriteLine(responseDataBuilder);
                            scriptwriter.WriteLine("}" + ")" + ";");
                            scriptwriter.WriteLine("}");
                            scriptwriter.WriteLine("}" + "]" + ")" + ";");
                        }
                    }
                }
                // The HTML is read only after all writers are disposed, so every tag has been
                // written into stringWriter.
                html = stringWriter.ToString();

            }
            catch (Exception ex)
            {
                if (!String.IsNullOrEmpty(ex.Message))
                {
                    strErrMsg = "Message: " + ex.Message;
                }
                if (ex.InnerException != null)
                {
                    strErrMsg += Environment.NewLine + "InnerException: " + ex.InnerException;
                }
                if (!String.IsNullOrEmpty(ex.StackTrace))
                {
                    strErrMsg += Environment.NewLine + "StackTrace: " + ex.StackTrace;
                }
                Logger(strErrMsg, logwrite);
                // Besides the log entry, the user sees a message for this sheet. The loop in
                // LoadDataTableFromExcel then continues with the next sheet.
                ShowMessage("oops!. something went wrong. please refer log file for detailed report.");
                html = string.Empty;
            }
            return html;
        }

        /// <summary>
        /// Walks the sheet rows in order and dispatches each one by its lower-cased control type.
        /// Grid, startcheckbox and startradio receive the same enumerator so they can consume their
        /// member rows up to the matching end marker. Member and marker types met outside a block,
        /// such as column, checkbox, radio and endgrid, match no case and are skipped. Afterwards
        /// it finishes the service script.
        /// </summary>
        private void GenerateHTMLControls(DataTable dt, HtmlTextWriter htmlwriter, StreamWriter scriptwriter, StreamWriter servicewriter, StreamWriter logwrite)
        {
            try
            {
                IEnumerator items = dt.Rows.GetEnumerator();
                while (items.MoveNext())
                {
                    DataRow item = items.Current as DataRow;
                    UIProperties uiProp = GenerateUIProperties(item, logwrite);

                    switch (uiProp.ControlType.ToLower())
                    {
                        case "form":
                            {
                                GenerateForm(htmlwriter, uiProp, logwrite);
                                break;
                            }
                        case "label":
                            {
                                GenerateLabels(htmlwriter, uiProp, logwrite);
                                break;
                            }
                        case "grid":
                            {
                                GenerateGrid(htmlwriter, items, uiProp, logwrite);
                                break;
                            }
                        case "textbox":
                            {
                                GenerateTextbox(htmlwriter, uiProp, logwrite);
                                break;
                            }
                        case "button":
                            {
                                GenerateButton(htmlwriter, uiProp, scriptwriter, logwrite);
                                break;
                            }
                        // A checkbox group opens with a startcheckbox row; plain checkbox rows are
                        // rendered only inside such a group.
                        case "startcheckbox":
                            {
                                GenerateCheckbox(htmlwriter, items, uiProp, logwrite);
                                break;
                            }
                        case "startradio":
                            {
                                GenerateRadio(htmlwriter, items, uiProp, logwrite);
                                break;
                            }
                        case "img":
                            {
                                GenerateImage(htmlwriter, uiProp, logwrite);
                                break;
                            }
                        case "textarea":
                            {
                                GenerateTextArea(htmlwriter, uiProp, logwrite);
                                break;
                            }
                        case "file":
                            {
                                GenerateFile(htmlwriter, uiProp, scriptwriter, logwrite);
                                break;
                            }
                        case "select":
                            {
                                GenerateSelect(htmlwriter, uiProp, logwrite);
                                break;
                            }
                    }
                }
                // DefaultAPI in the resolve function template is replaced with <pageName>API, the
                // name the generated Web API controller is reached by. The two closing lines end
                // the service text begun in GenerateHTML.
                servicewriter.WriteLine(Constants.RESOLVEFUNCTION.Replace("DefaultAPI", pageName + "API"));
                servicewriter.WriteLine("}");
                servicewriter.WriteLine("]" + ")" + ";");
            }
            catch (Exception ex)
            {
                // If this fails, the service script stays unfinished, but GenerateHTML still
                // closes the tags and returns the page.
                if (!String.IsNullOrEmpty(ex.Message))
                {
                    error = "Message: " + ex.Message;
                }
                if (ex.InnerException != null)
                {
                    error += Environment.NewLine + "InnerException: " + ex.InnerException;
                }
                if (!String.IsNullOrEmpty(ex.StackTrace))
                {
                    error += Environment.NewLine + "StackTrace: " + ex.StackTrace;
                }
                Logger(error, logwrite);
            }
        }

        /// <summary>
        /// Renders a select bound to &lt;pageName&gt;.m_&lt;ControlId&gt;, with one option template
        /// repeated over that same list. Each option takes value {{x.id}} and text {{x.name}}, so
        /// every list item needs id and name fields. Validation is handled as for the textbox.
        /// </summary>
        private void GenerateSelect(HtmlTextWriter writer, UIProperties uiProp, StreamWriter logwrite)
        {
            try
            {
                appendValidatorDirective = "validator-Pattern=\"" + uiProp.Pattern + "\"";
                writer.WriteLine("<" + "!" + "-" + "-" + "Html" + " " + "Snippet" + " " + "for" + " " + uiProp.ControlType + " " + "Control" + " " + uiProp.DisplayText + "-" + "Start" + "-" + "-" + ">");

                writer.AddAttribute(HtmlTextWriterAttribute.Type.ToString(), "select");
                writer.AddAttribute(HtmlTextWriterAttribute.Id.ToString(), uiProp.ControlId);
                writer.AddAttribute(HtmlTextWriterAttribute.Name.ToString(), uiProp.ControlId);
                responseDataBuilder.AppendLine("//" + "$scope" + " " + "Variable" + " " + "for" + " " + "the" + " " + uiProp.ControlType + " " + "Control" + ":" + " " + uiProp.DisplayText);
                responseDataBuilder.AppendLine("$scope" + "." + pageName + "." + "m_" + uiProp.ControlId + "=" + "response" + "." + "data" + "." + "m_" + uiProp.ControlId + ";");
                writer.AddStyleAttribute(HtmlTextWriterAttribute.Width.ToString(), uiProp.DisplaySizeInPixel);

                if (uiProp.IsRequired || uiProp.MinLength != 0 || uiProp.MaxLength != 0 || uiProp.Pattern != string.Empty)
                {
                    writer.AddAttribute(appendValidatorDirective + " " + "ng-model", pageName + "." + "m_" + uiProp.ControlId);
                }
                else
                {
                    writer.AddAttribute("ng-model", pageName + "." + "m_" + uiProp.ControlId);
                }
                if (uiProp.IsRequired)
                {
                    writer.AddAttribute("ng-required", "true");
                }
                if (!uiProp.IsVisible)
                {
                    writer.AddAttribute("ng-show", "false");
                }
                writer.Write(uiProp.DisplayText + " ");
                writer.RenderBeginTag(HtmlTextWriterTag.Select);
                // These attributes are added after RenderBeginTag(Select), so they go on the
                // option, not on the select.
                writer.AddAttribute("ng-repeat", "x in " + pageName + "." + "m_" + uiProp.ControlId);
                writer.AddAttribute("value", "{" + "{" + "x" + "." + "id" + "}" + "}");
                writer.RenderBeginTag(HtmlTextWriterTag.Option);
                writer.Write("{" + "{" + "x" + "." + "name" + "}" + "}");
                writer.RenderEndTag();//option
                writer.RenderEndTag();//select
                GenerateHtmlErrorMessages(writer, uiProp.ControlId, uiProp.DisplayText, uiProp.IsRequired, uiProp.MinLength, uiProp.MaxLength, uiProp.Pattern);
                writer.WriteLine();
                writer.WriteLine("<" + "!" + "-" + "-" + "Html" + " " + "Snippet" + " " + "for" + " " + uiProp.ControlType + " " + "Control" + " " + uiProp.DisplayText + "-" + "End" + "-" + "-" + ">");
                writer.RenderBeginTag(HtmlTextWriterTag.Br);
                writer.RenderEndTag();
                writer.WriteLine();
            }
            catch (Exception ex)
            {
                if (!String.IsNullOrEmpty(ex.Message))
                {
                    error = "Message: " + ex.Message;
                }
                if (ex.InnerException != null)
                {
                    error += Environment.NewLine + "InnerException: " + ex.InnerException;
                }
                if (!String.IsNullOrEmpty(ex.StackTrace))
                {
                    error += Environment.NewLine + "StackTrace: " + ex.StackTrace;
                }
                Logger(error, logwrite);
            }
        }

        /// <summary>
        /// Renders a file input. It also writes a controller handler $scope.var&lt;ControlId&gt;
        /// that reads $scope.var&lt;ControlId&gt; as the file and alerts its name. The file-model
        /// attribute names that same scope variable. File rows get no response assignment.
        /// </summary>
        private void GenerateFile(HtmlTextWriter writer, UIProperties uiProp, StreamWriter scriptwriter, StreamWriter logwrite)
        {
            try
            {
                writer.WriteLine("<" + "!" + "-" + "-" + "Html" + " " + "Snippet" + " " + "for" + " " + uiProp.ControlType + " " + "Control" + " " + uiProp.DisplayText + "-" + "Start" + "-" + "-" + ">");
                writer.AddAttribute(HtmlTextWriterAttribute.Type.ToString(), "file");
                writer.AddAttribute(HtmlTextWriterAttribute.Id.ToString(), uiProp.ControlId);
                writer.AddAttribute(HtmlTextWriterAttribute.Name.ToString(), uiProp.ControlId);
                scriptwriter.WriteLine("//" + uiProp.DisplayText + " " + "Click" + " " + "Event");
                scriptwriter.WriteLine("$scope" + "." + "var" + uiProp.ControlId + "=" + "function" + "(" + ")" + "{");
                scriptwriter.WriteLine("var" + " " + "file" + "=" + "$scope" + "." + "var" + uiProp.ControlId + ";");
                scriptwriter.WriteLine("alert" + "(" + "file" + "." + "name" + ")");
                scriptwriter.WriteLine("}" + ";");
                if (uiProp.IsRequired)
                {
                    writer.AddAttribute("ng-required", "true");
                }
                if (!uiProp.IsVisible)
                {
                    writer.AddAttribute("ng-show", "false");
                }
                // The display text is written first, then file-model is added. All pending
                // attributes still land on the input, because only RenderBeginTag consumes them.
                writer.Write(uiProp.DisplayText + " ");

                writer.AddAttribute("file-model", "var" + uiProp.ControlId);
                writer.RenderBeginTag(HtmlTextWriterTag.Input);
                writer.RenderEndTag();
                writer.WriteLine();
                writer.WriteLine("<" + "!" + "-" + "-" + "Html" + " " + "Snippet" + " " + "for" + " " + uiProp.ControlType + " " + "Control" + " " + uiProp.DisplayText + "-" + "End" + "-" + "-" + ">");
                writer.RenderBeginTag(HtmlTextWriterTag.Br);
                writer.RenderEndTag();
                writer.WriteLine();
            }
            catch (Exception ex)
            {
                if (!String.IsNullOrEmpty(ex.Message))
                {
                    error = "Message: " + ex.Message;
                }
                if (ex.InnerException != null)
                {
                    error += Environment.NewLine + "InnerException: " + ex.InnerException;
                }
                if (!String.IsNullOrEmpty(ex.StackTrace))
                {
                    error += Environment.NewLine + "StackTrace: " + ex.StackTrace;
                }
                Logger(error, logwrite);
            }
        }

        /// <summary>
        /// Renders a textarea the same way GenerateTextbox renders an input: the validator
        /// directive folded into the ng-model attribute name, required and visibility attributes,
        /// the error block and the response assignment. It writes no ng-minlength or ng-maxlength
        /// attributes.
        /// </summary>
        private void GenerateTextArea(HtmlTextWriter writer, UIProperties uiProp, StreamWriter logwrite)
        {
            try
            {
                appendValidatorDirective = "validator-Pattern=\"" + uiProp.Pattern + "\"";
                writer.WriteLine("<" + "!" + "-" + "-" + "Html" + " " + "Snippet" + " " + "for" + " " + uiProp.ControlType + " " + "Control" + " " + uiProp.DisplayText + "-" + "Start" + "-" + "-" + ">");
                writer.AddAttribute(HtmlTextWriterAttribute.Type.ToString(), "textarea");
                writer.AddAttribute(HtmlTextWriterAttribute.Id.ToString(), uiProp.ControlId);
                writer.AddAttribute(HtmlTextWriterAttribute.Name.ToString(), uiProp.ControlId);
                writer.AddStyleAttribute(HtmlTextWriterAttribute.Width.ToString(), uiProp.DisplaySizeInPixel);
                if (uiProp.IsRequired || uiProp.MinLength != 0 || uiProp.MaxLength != 0 || uiProp.Pattern != string.Empty)
                {
                    writer.AddAttribute(appendValidatorDirective + " " + "ng-model", pageName + "." + "m_" + uiProp.ControlId);
                }
                else
                {
                    writer.AddAttribute("ng-model", pageName + "." + "m_" + uiProp.ControlId);
                }

                responseDataBuilder.AppendLine("//" + "$scope" + " " + "Variable" + " " + "for" + " " + "the" + " " + uiProp.ControlType + " " + "Control" + ":" + " " + uiProp.DisplayText);
                responseDataBuilder.AppendLine("$scope" + "." + pageName + "." + "m_" + uiProp.ControlId + "=" + "response" + "." + "data" + "." + "m_" + uiProp.ControlId + ";");

                if (uiProp.IsRequired)
                {
                    writer.AddAttribute("ng-required", "true");
                }
                if (!uiProp.IsVisible)
                {
                    writer.AddAttribute("ng-show", "false");
                }
                writer.Write(uiProp.DisplayText + " ");
                writer.RenderBeginTag(HtmlTextWriterTag.Textarea);
                writer.RenderEndTag();
                GenerateHtmlErrorMessages(writer, uiProp.ControlId, uiProp.DisplayText, uiProp.IsRequired, uiProp.MinLength, uiProp.MaxLength, uiProp.Pattern);
                writer.WriteLine();
                writer.WriteLine("<" + "!" + "-" + "-" + "Html" + " " + "Snippet" + " " + "for" + " " + uiProp.ControlType + " " + "Control" + " " + uiProp.DisplayText + "-" + "End" + "-" + "-" + ">");
                writer.RenderBeginTag(HtmlTextWriterTag.Br);
                writer.RenderEndTag();
                writer.WriteLine();
            }
            catch (Exception ex)
            {
                if (!String.IsNullOrEmpty(ex.Message))
                {
                    error = "Message: " + ex.Message;
                }
                if (ex.InnerException != null)
                {
                    error += Environment.NewLine + "InnerException: " + ex.InnerException;
                }
                if (!String.IsNullOrEmpty(ex.StackTrace))
                {
                    error += Environment.NewLine + "StackTrace: " + ex.StackTrace;
                }
                Logger(error, logwrite);
            }
        }

        /// <summary>
        /// Renders an img whose ng-src is the fixed Constants.ImagePath, relative to the page, and
        /// whose alt is that path under the local template folder. It also records a response
        /// assignment for m_&lt;ControlId&gt;.
        /// </summary>
        private void GenerateImage(HtmlTextWriter writer, UIProperties uiProp, StreamWriter logwrite)
        {
            try
            {
                string urlpath = appPath + Constants.TEMPLATEPATH + Constants.ImagePath;
                responseDataBuilder.AppendLine("//" + "$scope" + " " + "Variable" + " " + "for" + " " + "the" + " " + uiProp.ControlType + " " + "Control" + ":" + " " + uiProp.DisplayText);
                responseDataBuilder.AppendLine("$scope" + "." + pageName + "." + "m_" + uiProp.ControlId + "=" + "response" + "." + "data" + "." + "m_" + uiProp.ControlId + ";");
                writer.WriteLine("<" + "!" + "-" + "-" + "Html" + " " + "Snippet" + " " + "for" + " " + uiProp.ControlType + " " + "Control" + " " + uiProp.DisplayText + "-" + "Start" + "-" + "-" + ">");
                if (uiProp.IsRequired)
                {
                    writer.AddAttribute("ng-required", "true");
                }
                if (!uiProp.IsVisible)
                {
                    writer.AddAttribute("ng-show", "false");
                }
                writer.AddAttribute("ng-src", Constants.ImagePath);
                writer.AddAttribute(HtmlTextWriterAttribute.Id.ToString(), uiProp.ControlId);
                writer.AddAttribute(HtmlTextWriterAttribute.Name.ToString(), uiProp.ControlId);
                writer.AddAttribute(HtmlTextWriterAttribute.Alt, urlpath);
                writer.Write(uiProp.DisplayText + " ");
                writer.RenderBeginTag(HtmlTextWriterTag.Img);
                writer.RenderEndTag();
                writer.WriteLine();
                writer.WriteLine("<" + "!" + "-" + "-" + "Html" + " " + "Snippet" + " " + "for" + " " + uiProp.ControlType + " " + "Control" + " " + uiProp.DisplayText + "-" + "End" + "-" + "-" + ">");
                writer.RenderBeginTag(HtmlTextWriterTag.Br);
                writer.RenderEndTag();
                writer.WriteLine();
            }
            catch (Exception ex)
            {
                if (!String.IsNullOrEmpty(ex.Message))
                {
                    error = "Message: " + ex.Message;
                }
                if (ex.InnerException != null)
                {
                    error += Environment.NewLine + "InnerException: " + ex.InnerException;
                }
                if (!String.IsNullOrEmpty(ex.StackTrace))
                {
                    error += Environment.NewLine + "StackTrace: " + ex.StackTrace;
                }
                Logger(error, logwrite);
            }
        }

        /// <summary>
        /// Renders a radio group. The startradio row's text becomes a caption span, then each
        /// following radio row becomes an input, consuming rows from the shared enumerator until an
        /// endradio row adds a line break. All inputs share the name radiogroup&lt;startradio
        /// ControlId&gt;, so the browser lets only one of them be checked.
        /// </summary>
        private void GenerateRadio(HtmlTextWriter writer, IEnumerator enumerator, UIProperties uiProp, StreamWriter logwrite)
        {
            try
            {
                bool isEndRadio = false;
                writer.WriteLine();
                writer.RenderBeginTag(HtmlTextWriterTag.Span.ToString());
                writer.Write(uiProp.DisplayText + " ");
                writer.RenderEndTag();
                writer.WriteLine();
                while (enumerator.MoveNext())
                {
                    DataRow item = enumerator.Current as DataRow;
                    UIProperties radioProp = GenerateUIProperties(item, logwrite);
                    switch (radioProp.ControlType.ToLower())
                    {
                        case "radio":
                            {
                                responseDataBuilder.AppendLine("//" + "$scope" + " " + "Variable" + " " + "for" + " " + "the" + " " + radioProp.ControlType + " " + "Control" + ":" + " " + radioProp.DisplayText);
                                responseDataBuilder.AppendLine("$scope" + "." + pageName + "." + "m_" + radioProp.ControlId + "=" + "response" + "." + "data" + "." + "m_" + radioProp.ControlId + ";");
                                writer.WriteLine("<" + "!" + "-" + "-" + "Html" + " " + "Snippet" + " " + "for" + " " + radioProp.ControlType + " " + "Control" + " " + radioProp.DisplayText + "-" + "Start" + "-" + "-" + ">");
                                if (radioProp.IsRequired)
                                {
                                    writer.AddAttribute("ng-required", "true");
                                }
                                if (!radioProp.IsVisible)
                                {
                                    writer.AddAttribute("ng-show", "false");
                                }
                                // The group name comes from the startradio row. GenerateControlId
                                // has no prefix for startradio, so this is its cleaned display
                                // text, for example radiogroupGender.
                                writer.AddAttribute(HtmlTextWriterAttribute.Name, "radiogroup" + uiProp.ControlId);
                                // Each radio binds to properties of its own model entry,
                                // <pageName>.m_<id>.id and .value, while ng-checked reads the
                                // entry itself.
                                writer.AddAttribute("ng-model", pageName + "." + "m_" + radioProp.ControlId + "." + "id");
                                writer.AddAttribute("ng-value", pageName + "." + "m_" + radioProp.ControlId + "." + "value");
                                writer.AddAttribute("ng-checked", pageName + "." + "m_" + radioProp.ControlId);
                                writer.AddAttribute(HtmlTextWriterAttribute.Id.ToString(), radioProp.ControlId);
                                writer.AddAttribute(HtmlTextWriterAttribute.Type.ToString(), "radio");
                                writer.RenderBeginTag(HtmlTextWriterTag.Input.ToString());
                                writer.RenderEndTag();
                                writer.WriteLine();
                                writer.WriteLine("<" + "!" + "-" + "-" + "Html" + " " + "Snippet" + " " + "for" + " " + radioProp.ControlType + " " + "Control" + " " + radioProp.DisplayText + "-" + "End" + "-" + "-" + ">");
                                // The option text follows the input here, whereas checkboxes put
                                // their text before the input.
                                writer.Write(radioProp.DisplayText);
                                writer.WriteLine();
                                break;
                            }
                        case "endradio":
                            {
                                isEndRadio = true;
                                writer.WriteLine();
                                writer.RenderBeginTag(HtmlTextWriterTag.Br);
                                writer.RenderEndTag();
                                writer.WriteLine();
                                break;
                            }
                    }
                    // Leaving at endradio hands the remaining rows back to GenerateHTMLControls.
                    if (isEndRadio)
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                if (!String.IsNullOrEmpty(ex.Message))
                {
                    error = "Message: " + ex.Message;
                }
                if (ex.InnerException != null)
                {
                    error += Environment.NewLine + "InnerException: " + ex.InnerException;
                }
                if (!String.IsNullOrEmpty(ex.StackTrace))
                {
                    error += Environment.NewLine + "StackTrace: " + ex.StackTrace;
                }
                Logger(error, logwrite);
            }
        }

        /// <summary>
        /// Renders a checkbox group the way GenerateRadio renders radios: a caption span for the
        /// startcheckbox row, then one input per checkbox row until endcheckbox. Checkboxes get
        /// ng-checked on &lt;pageName&gt;.m_&lt;id&gt; and a response assignment, but no name,
        /// ng-model or ng-required.
        /// </summary>
        private void GenerateCheckbox(HtmlTextWriter writer, IEnumerator enumerator, UIProperties uiProp, StreamWriter logwrite)
        {
            try
            {
                bool isEndCheckbox = false;
                writer.RenderBeginTag(HtmlTextWriterTag.Span.ToString());
                writer.Write(uiProp.DisplayText + " ");
                writer.RenderEndTag();
                writer.WriteLine();
                while (enumerator.MoveNext())
                {
                    DataRow item = enumerator.Current as DataRow;
                    UIProperties checkboxProp = GenerateUIProperties(item, logwrite);
                    switch (checkboxProp.ControlType.ToLower())
                    {
                        case "checkbox":
                            {
                                responseDataBuilder.AppendLine("//" + "$scope" + " " + "Variable" + " " + "for" + " " + "the" + " " + checkboxProp.ControlType + " " + "Control" + ":" + " " + checkboxProp.DisplayText);
                                responseDataBuilder.AppendLine("$scope" + "." + pageName + "." + "m_" + checkboxProp.ControlId + "=" + "response" + "." + "data" + "." + "m_" + checkboxProp.ControlId + ";");
                                writer.WriteLine("<" + "!" + "-" + "-" + "Html" + " " + "Snippet" + " " + "for" + " " + checkboxProp.ControlType + " " + "Control" + " " + checkboxProp.DisplayText + "-" + "Start" + "-" + "-" + ">");
                                if (!checkboxProp.IsVisible)
                                {
                                    writer.AddAttribute("ng-show", "false");
                                }
                                writer.AddAttribute("ng-checked", pageName + "." + "m_" + checkboxProp.ControlId);
                                writer.AddAttribute(HtmlTextWriterAttribute.Id.ToString(), checkboxProp.ControlId);
                                writer.AddAttribute(HtmlTextWriterAttribute.Type.ToString(), "checkbox");
                                // The display text is written before the input, so it appears to
                                // the input's left.
                                writer.Write(checkboxProp.DisplayText);
                                writer.RenderBeginTag(HtmlTextWriterTag.Input.ToString());
                                writer.RenderEndTag();
                                writer.WriteLine();
                                writer.WriteLine("<" + "!" + "-" + "-" + "Html" + " " + "Snippet" + " " + "for" + " " + checkboxProp.ControlType + " " + "Control" + " " + checkboxProp.DisplayText + "-" + "End" + "-" + "-" + ">");
                                writer.WriteLine();
                                break;
                            }
                        case "endcheckbox":
                            {
                                isEndCheckbox = true;
                                writer.WriteLine();
                                writer.RenderBeginTag(HtmlTextWriterTag.Br);
                                writer.RenderEndTag();
                                writer.WriteLine();
                                break;
                            }
                    }
                    if (isEndCheckbox)
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                if (!String.IsNullOrEmpty(ex.Message))
                {
                    error = "Message: " + ex.Message;
                }
                if (ex.InnerException != null)
                {
                    error += Environment.NewLine + "InnerException: " + ex.InnerException;
                }
                if (!String.IsNullOrEmpty(ex.StackTrace))
                {
                    error += Environment.NewLine + "StackTrace: " + ex.StackTrace;
                }
                Logger(error, logwrite);
            }
        }

        /// <summary>
        /// Copies one sheet row into a UIProperties object using fixed column names, which are the
        /// headers the workbook must use: Control Type, DisplaySize, DisplayText, IsRequired,
        /// IsVisible, Left, Top, MinLength, MaxLength and Pattern, plus the added ControlId. A
        /// missing column throws inside the try. The error is logged, and the object is returned
        /// with only the fields set before that column.
        /// </summary>
        private UIProperties GenerateUIProperties(DataRow curRow, StreamWriter logwrite)
        {
            UIProperties uiProp = new UIProperties();
            try
            {
                uiProp.ControlType = Common.ConvertToString(curRow["Control Type"]);
                uiProp.ControlId = Common.ConvertToString(curRow["ControlId"]);
                uiProp.DisplaySize = Common.ConvertToInt(curRow["DisplaySize"]);
                uiProp.DisplayText = Common.ConvertToString(curRow["DisplayText"]);
                uiProp.IsRequired = Common.ConvertToBool(curRow["IsRequired"]);
                uiProp.IsVisible = Common.ConvertToBool(curRow["IsVisible"]);
                uiProp.LeftAlign = Common.ConvertToInt(curRow["Left"]);
                uiProp.TopAlign = Common.ConvertToInt(curRow["Top"]);
                uiProp.MinLength = Common.ConvertToInt(curRow["MinLength"]);
                uiProp.MaxLength = Common.ConvertToInt(curRow["MaxLength"]);
                uiProp.Pattern = Common.ConvertToString(curRow["Pattern"]);
            }
            catch (Exception ex)
            {
                if (!String.IsNullOrEmpty(ex.Message))
                {
                    error = "Message: " + ex.Message;
                }
                if (ex.InnerException != null)
                {
                    error += Environment.NewLine + "InnerException: " + ex.InnerException;
                }
                if (!String.IsNullOrEmpty(ex.StackTrace))
                {
                    error += Environment.NewLine + "StackTrace: " + ex.StackTrace;
                }
                Logger(error, logwrite);
            }
            return uiProp;
        }

        /// <summary>
        /// Chooses the OLE DB connection string by extension and formats in the copied file path
        /// and the header flag. It then generates all sheets and only afterwards updates the
        /// project file, once, so the project lists the output of every sheet.
        /// </summary>
        private void ImportExcel(string filePath, string extension, string isHDR, StreamWriter logwrite)
        {
            string conStr = string.Empty;
            // The match is exact and case-sensitive: .xls uses Excel03ConString and .xlsx uses
            // Excel07ConString. Any other extension, .XLSX included, leaves an empty string, and
            // opening the connection fails; the error reaches the click handler through the
            // rethrow in LoadDataTableFromExcel.
            switch (extension)
            {
                case ".xls": //Excel 97-03
                    conStr = ConfigurationManager.ConnectionStrings["Excel03ConString"]
                             .ConnectionString;
                    break;
                case ".xlsx": //Excel 07
                    conStr = ConfigurationManager.ConnectionStrings["Excel07ConString"]
                              .ConnectionString;
                    break;
            }
            // Placeholders {0} and {1} in the configured string receive the file path and the
            // header flag, which is always Yes here.
            conStr = String.Format(conStr, filePath, isHDR);
            LoadDataTableFromExcel(conStr, logwrite);
            // Runs only if no exception escaped the sheet loop, since a rethrow from
            // LoadDataTableFromExcel skips it.
            UpdateCsProjFile(logwrite);
        }

        /// <summary>
        /// Single place for user messages. MessageBox.Show blocks until the user closes the box.
        /// </summary>
        private void ShowMessage(string msg)
        {
            MessageBox.Show(msg);
        }
    }
}
