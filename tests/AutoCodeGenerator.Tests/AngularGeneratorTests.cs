/*
 * Tests the Angular generator from workbook to output files. Most facts read files that the shared
 * SampleGeneration fixture produced once from the sample workbook. Tests that change the output
 * folder build their own Generation, so the shared output stays as the fixture left it. Private
 * generator steps are reached by name through Generation.Invoke and fed hand-built DataTables that
 * use the workbook's column headers. Failures inside the generator arrive as
 * TargetInvocationException, because reflection wraps whatever the invoked method throws.
 */
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Web.UI;
using Xunit;

namespace AutoCodeGenerator.Tests
{
    public class AngularGeneratorTests : IClassFixture<SampleGeneration>
    {
        /// <summary>
        /// xUnit builds this fixture once for the whole class and disposes it after the last test,
        /// so every fact here reads the same generated folder.
        /// </summary>
        private readonly SampleGeneration sample;

        public AngularGeneratorTests(SampleGeneration sample)
        {
            this.sample = sample;
        }

        [Fact]
        public void Pages_BindTheirControlsAndCallTheirApi()
        {
            string html = sample.Read("Registration.html");
            // The module name is the sheet name followed by "module", as the SearchPage sheet also
            // shows.
            Assert.Contains("ng-app=\"Registrationmodule\"", html);
            Assert.Contains("Id=\"txtFirstName\"", html);
            Assert.Contains("First Name is required.", html);
            // The controller copies each m_ field from the API response into the page's scope
            // model.
            Assert.Contains("$scope.Registration.m_txtFirstName=response.data.m_txtFirstName;", sample.Read("ScriptLib/RegistrationController.js"));
            Assert.Contains("$http.get('http://localhost:17250/api/RegistrationAPI')", sample.Read("ScriptLib/Service/RegistrationCommonService.js"));
        }

        [Fact]
        public void Layers_DeclareTheClassesThatTheyUse()
        {
            Assert.Contains("public string m_txtFirstName { get; set; }", sample.Read("DAL/Model/RegistrationModel.cs"));
            Assert.Contains("public class RegistrationAPIController : ApiController", sample.Read("WebAPI/RegistrationController.cs"));
            // The business repository constructs its data repository; the captured class name
            // holds the DAL file to declare that same class as implementing IRegistrationData,
            // whatever it is called.
            string dataRepository = Regex.Match(sample.Read("BAL/Repository/RegistrationBusinessRepository.cs"), @"objRepository = new (\w+)\(\);").Groups[1].Value;
            Assert.Contains("public class " + dataRepository + " : IRegistrationData", sample.Read("DAL/Repository/RegistrationRepository.cs"));
        }

        [Fact]
        public void TemplateProject_ListsEachGeneratedFileOnce_AndEachRunClearsTheLast()
        {
            // A private copy of the template, since this test writes into the output folder and
            // runs twice.
            using (Generation generation = new Generation())
            {
                for (int run = 0; run < 2; run++)
                {
                    // No sheet generates Stale.html, so its absence after each run shows the run
                    // cleared the earlier output.
                    File.WriteAllText(generation.TemplateFolder + "Stale.html", string.Empty);
                    generation.Run(generation.Workbook, ".xlsx");
                    string csproj = generation.Read("AngularTemplate.csproj");
                    // Generated entries use forward slashes and self-closing tags, while the
                    // template's own entries keep backslashes and " />"; exactly one match after
                    // the second run means entries are not appended again.
                    Assert.Single(Regex.Matches(csproj, Regex.Escape("<Compile Include=\"BAL/Interface/IRegistrationBusiness.cs\"/>")).Cast<Match>());
                    Assert.Single(Regex.Matches(csproj, Regex.Escape("<Content Include=\"Registration.html\"/>")).Cast<Match>());
                    Assert.Contains("<Compile Include=\"App_Start\\WebApiConfig.cs\" />", csproj);
                    Assert.Contains("<Content Include=\"Global.asax\" />", csproj);
                    Assert.False(File.Exists(generation.TemplateFolder + "Stale.html"));
                }
            }
        }

        [Fact]
        public void Log_AWorkbookOfAnotherKindGivesAnEntryNoPageAndAFailure()
        {
            using (Generation generation = new Generation())
            {
                // The xlsx copied under a .txt name and passed with the ".txt" extension must fail
                // import, log an entry and produce no page.
                string notWorkbook = generation.AppPath + "Registration.txt";
                File.Copy(generation.Workbook, notWorkbook);
                Assert.Throws<TargetInvocationException>(() => generation.Run(notWorkbook, ".txt"));
                Assert.Contains("Log Entry", generation.Log);
                Assert.Empty(Directory.GetFiles(generation.TemplateFolder, "*.html"));
            }
        }

        [Fact]
        public void Log_OutputThatCannotBeClearedGivesAnEntryAndAFailure()
        {
            using (Generation generation = new Generation())
            {
                // A file named BAL sits where the output needs a folder, so clearing or creating
                // the output fails.
                File.WriteAllText(generation.TemplateFolder + "BAL", string.Empty);
                Assert.Throws<TargetInvocationException>(() => generation.Run(generation.Workbook, ".xlsx"));
                Assert.Contains("Log Entry", generation.Log);
            }
        }

        [Fact]
        public void EverySheet_GetsItsOwnPageAndScriptsOnItsOwnModule()
        {
            Assert.Contains("ng-app=\"SearchPagemodule\"", sample.Read("SearchPage.html"));
            // Each service file begins by registering on its own sheet's module, so the two
            // sheets' CommonService definitions do not collide.
            Assert.StartsWith("Registrationmodule.service('CommonService'", sample.Read("ScriptLib/Service/RegistrationCommonService.js"));
            Assert.StartsWith("SearchPagemodule.service('CommonService'", sample.Read("ScriptLib/Service/SearchPageCommonService.js"));
            Assert.Contains("Registrationmodule.directive('fileModel'", sample.Read("ScriptLib/Directives/Registrationdirective.js"));
            Assert.Contains("SearchPagemodule.directive('fileModel'", sample.Read("ScriptLib/Directives/SearchPagedirective.js"));
        }

        [Fact]
        public void IsRequired_OnlyYesGivesNgRequired()
        {
            // Single also requires each control id to appear on exactly one line of the page.
            string[] lines = sample.Read("Registration.html").Split('\n');
            Assert.Contains("ng-required=\"true\"", lines.Single(line => line.Contains("Id=\"txtFirstName\"")));
            Assert.DoesNotContain("ng-required", lines.Single(line => line.Contains("Id=\"txtAge\"")));
        }

        [Fact]
        public void Button_MarkedNotVisibleIsHidden()
        {
            StringWriter html = new StringWriter();
            using (AngularGenerator form = new AngularGenerator())
            {
                UIProperties button = new UIProperties { ControlType = "button", ControlId = "btnSave", DisplayText = "Save", IsVisible = false };
                // GenerateButton is called directly, with the two remaining writers discarding
                // their output; IsVisible false becomes ng-show="false".
                Generation.Invoke(form, "GenerateButton", new HtmlTextWriter(html), button, StreamWriter.Null, StreamWriter.Null);
            }
            Assert.Contains("ng-show=\"false\"", html.ToString());
        }

        [Fact]
        public void Page_GivesEachButtonItsOwnHandlerAndEachRadioGroupItsOwnName()
        {
            DataTable dt = new DataTable();
            // Columns carry the workbook's header names; each row fills only the first four,
            // leaving the rest DBNull, and ControlId is filled in later by GenerateControlId.
            foreach (string column in new[] { "Control Type", "DisplayText", "IsRequired", "IsVisible", "Left", "Top", "MinLength", "MaxLength", "DisplaySize", "Pattern", "ControlId" })
            {
                dt.Columns.Add(column);
            }
            // Two buttons, then two radio groups, each bracketed by a startradio and an endradio
            // row.
            foreach (string[] row in new[] { new[] { "button", "Save" }, new[] { "button", "Cancel" }, new[] { "startradio", "Gender" }, new[] { "radio", "Male" }, new[] { "endradio", "" }, new[] { "startradio", "Status" }, new[] { "radio", "Single" }, new[] { "endradio", "" } })
            {
                dt.Rows.Add(row[0], row[1], "No", "Yes");
            }
            StringWriter html = new StringWriter();
            MemoryStream script = new MemoryStream();
            using (AngularGenerator form = new AngularGenerator())
            using (StreamWriter scriptwriter = new StreamWriter(script))
            {
                // Fills ControlId (Save becomes btnSave, Male becomes rdoMale), from which the
                // handler and element names below are built.
                Generation.Invoke(form, "GenerateControlId", dt);
                Generation.Invoke(form, "GenerateHTMLControls", dt, new HtmlTextWriter(html), scriptwriter, StreamWriter.Null, StreamWriter.Null);
            }
            string page = html.ToString();
            // The script writer was disposed first, which flushes its buffer into the
            // MemoryStream; ToArray still works on a closed stream.
            string handlers = Encoding.UTF8.GetString(script.ToArray());
            Assert.Contains("$scope.varbtnSave=function(){};", handlers);
            Assert.Contains("$scope.varbtnCancel=function(){};", handlers);
            Assert.Contains("ng-click=\"varbtnSave()\"", page);
            Assert.Contains("ng-click=\"varbtnCancel()\"", page);
            // Each regex takes the name attribute before a radio's Id on the same tag; differing
            // names keep the Gender and Status groups independent.
            Assert.NotEqual(Regex.Match(page, "name=\"(\\w+)\"[^>]*Id=\"rdoMale\"").Groups[1].Value, Regex.Match(page, "name=\"(\\w+)\"[^>]*Id=\"rdoSingle\"").Groups[1].Value);
        }

        [Fact]
        public void ValidatorPattern_HoldsAFieldToItsOwnPatternAndPassesItCleared()
        {
            // Output is the JSON of [validity flags, last parser result]. For txtAge, "John" sets
            // DigitsOnly false, and typing "" afterwards sets it back to true and returns "".
            Assert.Equal("[{\"DigitsOnly\":true,\"AlphasOnly\":true,\"EmailOnly\":true},\"John\"]", Validate("txtFirstName", "John"));
            Assert.Equal("[{\"DigitsOnly\":false,\"AlphasOnly\":true,\"EmailOnly\":true},\"John\"]", Validate("txtAge", "John"));
            Assert.Equal("[{\"DigitsOnly\":true,\"AlphasOnly\":true,\"EmailOnly\":true},\"\"]", Validate("txtAge", "John", ""));
        }

        /// <summary>
        /// Runs the page's validatorPattern directive in node on a field's pattern attribute, typing each value in turn.
        /// </summary>
        private string Validate(string controlId, params string[] values)
        {
            // Reads the field's validator-Pattern attribute from the generated page to hand to the
            // directive.
            string pattern = Regex.Match(sample.Read("Registration.html"), "Id=\"" + controlId + "\"[^>]*validator-Pattern=\"([^\"]*)\"").Groups[1].Value;
            ProcessStartInfo node = new ProcessStartInfo("node") { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true };
            using (Process process = Process.Start(node))
            {
                // Builds a script: an object whose directive() records factories, then the
                // generated directive file, then link called with the pattern and a ngModel-like
                // controller. Each value, quoted into a JavaScript array, is then passed through
                // the first parser.
                process.StandardInput.Write("var directives = {}, validities = {}, parsers = [], result;"
                    + "var Registrationmodule = { directive: function (name, factory) { directives[name] = factory; } };"
                    + sample.Read("ScriptLib/Directives/Registrationdirective.js")
                    + "directives.validatorPattern().link(null, null, { validatorPattern: '" + pattern + "' }, { $parsers: parsers, $setValidity: function (key, valid) { validities[key] = valid; } });"
                    + "['" + string.Join("', '", values) + "'].forEach(function (value) { result = parsers[0](value); });"
                    + "console.log(JSON.stringify([validities, result]));");
                // Closing stdin ends the script input so node runs it and exits.
                process.StandardInput.Close();
                // Reading all output before WaitForExit keeps a full stdout pipe from stalling the
                // child process.
                string output = process.StandardOutput.ReadToEnd().Trim();
                process.WaitForExit();
                return output;
            }
        }

        [Theory]
        [InlineData("FALSE", false)]
        [InlineData("true", true)]
        public void ConvertToBool_ReturnsTheValueParsed(string text, bool expected)
        {
            // "FALSE" gives false, showing the parse ignores case.
            Assert.Equal(expected, Common.ConvertToBool(text));
        }

        [Fact]
        public void GenerateControlId_GivesARepeatedDisplayTextAnIdOfItsOwn()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Control Type");
            dt.Columns.Add("DisplayText");
            dt.Columns.Add("ControlId");
            // The second textbox has the same DisplayText, so it gets a number, txtName1. The
            // label's lbl prefix makes its id new, so it stays lblName.
            dt.Rows.Add("textbox", "Name");
            dt.Rows.Add("textbox", "Name");
            dt.Rows.Add("label", "Name");
            using (AngularGenerator form = new AngularGenerator())
            {
                Generation.Invoke(form, "GenerateControlId", dt);
            }
            Assert.Equal(new[] { "txtName", "txtName1", "lblName" }, dt.Rows.Cast<DataRow>().Select(row => (string)row["ControlId"]));
        }

        [Fact]
        public void Messages_ForLengthsAndPatterns()
        {
            string html = sample.Read("Registration.html");
            Assert.Contains("First Name requires Minimum 2 Characters.", html);
            Assert.Contains("First Name exceeds the Maximmum 20 Characters.", html);
            Assert.Contains("First Name allows only alphabets.", html);
            Assert.Contains("Age allows only Numbers.", html);
            Assert.Contains("Invalid email format for Email.", html);
            Assert.Contains("ng-minlength=\"2\" ng-maxlength=\"20\"", html);
        }
    }
}
