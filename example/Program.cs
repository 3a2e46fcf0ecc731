/*
 * Drives each FenteLix interface once, writing every file into a fresh temporary folder:
 * preferences saved and reread, a project loaded, edited and saved, a web page built from its
 * kernel, a licence checked, and document mouse-move handlers attached, fired and removed.
 */
using System;
using System.IO;
using FenteLix;
using FenteLixServer;

// On Windows with the registered server these are new CLMPreference() and so on; here, the stand-in in stubs/.
string folder = Directory.CreateTempSubdirectory("FenteLix").FullName;

CLMPreference pref = new Preference();
pref.Load(Path.Combine(folder, "prefs.ini"));
pref.SaveSetting("language", "en");
pref.Save();
// A second object reads the file, so the printed value shows that Save wrote it.
CLMPreference saved = new Preference();
saved.Load(Path.Combine(folder, "prefs.ini"));
Console.WriteLine($"setting read back: language={saved.GetSetting("language", "none")}");
pref.SetHistoryFile(Path.Combine(folder, "first.lpx"));
pref.SetHistoryFile(Path.Combine(folder, "second.lpx"));
// Each SetHistoryFile call puts its file first, so this prints 2 and second.lpx.
Console.WriteLine($"recent files: {pref.GetNbHistoryFiles()}, newest {pref.GetHistoryFileTruncate(0)}");

string file = Path.Combine(folder, "project.lpx");
File.WriteAllText(file, "Hello <FenteLix>");
CLMProject project = new Project();
project.LoadFile(file);
project.GetKernel(out object kernel);
Console.WriteLine($"project loaded: {kernel}");
object edited = "Hello again";
project.SetKernel(ref edited);
project.Save();
Console.WriteLine($"project saved: {File.ReadAllText(file)}");

CLMAppUtil util = new AppUtil();
util.Init(folder);
// kernel still holds the text read before SetKernel, Hello <FenteLix>, not Hello again.
util.CreateWebPage(ref kernel, "page.html");
Console.WriteLine($"web page: {File.ReadAllText(Path.Combine(folder, "page.html"))}");

CLMLicence licence = new Licence();
licence.Init(Path.Combine(folder, "licence.lic"));
Console.WriteLine($"licence valid: {licence.IsValid(0)}");

var document = new Document();
_ILMDocumentEvents_Event events = document;
// Kept in a variable so that the same delegate can be removed below.
_ILMDocumentEvents_EventMouseMoveEventHandler handler = (out int x, out int y) => (x, y) = (10, 20);
events.EventMouseMove += handler;
events.EventMouseMove += (out int x, out int y) => (x, y) = (30, 40);
Console.WriteLine($"mouse moves: {string.Join(" ", document.FireMouseMove())}");
events.EventMouseMove -= handler;
Console.WriteLine($"after one handler is removed: {string.Join(" ", document.FireMouseMove())}");
