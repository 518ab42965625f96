// Stands in for the association's transfer server, which cannot be had: it answers every request
// DradaLix's HttpUtils makes (download.aspx, upload.aspx and the installer) from the files in Data/
// and from what it was sent. Uploads and processes are kept in the state folder (--state, default
// a folder in the temp directory). Start: dotnet run --project stubs/TransferServer -- --urls http://127.0.0.1:5080
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using System.Globalization;
using System.IO.Compression;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;

Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
var builder = WebApplication.CreateBuilder(args);
var app = builder.Build();

string dataDir = Path.Combine(AppContext.BaseDirectory, "Data");
string stateDir = builder.Configuration["state"] ?? Path.Combine(Path.GetTempPath(), "DradaLixTransferServer");
Directory.CreateDirectory(stateDir);
string processesFile = Path.Combine(stateDir, "processes.json");
object stateLock = new object();

JsonNode ReadData(string name) => JsonNode.Parse(File.ReadAllText(Path.Combine(dataDir, name)));
JsonObject Message(bool success, string text) => new JsonObject { ["Success"] = success, ["Text"] = text };
// HttpUtils.SendData reads the upload answers as windows-1250.
IResult Win1250(JsonObject response) => Results.Bytes(Encoding.GetEncoding(1250).GetBytes(response.ToJsonString(new JsonSerializerOptions { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping })), "application/json; charset=windows-1250");
JsonArray Processes() => File.Exists(processesFile) ? JsonNode.Parse(File.ReadAllText(processesFile)).AsArray() : new JsonArray();

// The user whose account and password the query carries, or null.
JsonNode FindUser(HttpRequest request) => ReadData("users.json").AsArray()
    .FirstOrDefault(u => (string)u["Account"] == request.Query["id"] && (string)u["Password"] == request.Query["val"]);

// Markets of rams (nakupnetrhyzoznam, nakupnytrhbarany) or of bucks (nakupnetrhycapy, nakupnytrhcapy).
JsonArray Trhy(bool barany) => ReadData("trhy.json")[barany ? "barany" : "capy"].AsArray();
JsonObject Trh(JsonNode trh) => new JsonObject { ["DatumTrhu"] = trh["DatumTrhu"].DeepClone(), ["MiestoTrhu"] = trh["MiestoTrhu"].DeepClone() };

app.MapGet("/download.aspx", (HttpRequest request) =>
{
    JsonNode user = FindUser(request);
    string data = request.Query["data"];
    if (data == "login")
    {
        return Results.Json(new JsonObject
        {
            ["Message"] = user == null ? Message(false, "Nesprávne používateľské meno alebo heslo!") : Message(true, "Prihlásenie úspešné."),
            ["Roles"] = new JsonArray((user?["Roles"].AsArray() ?? new JsonArray()).Select(r => (JsonNode)new JsonObject { ["Name"] = r.DeepClone() }).ToArray())
        });
    }
    if (user == null)
    {
        return Results.Unauthorized();
    }
    switch (data)
    {
        case "nakupnetrhyzoznam":
        case "nakupnetrhycapy":
            return Results.Json(new JsonObject { ["trhy"] = new JsonArray(Trhy(data == "nakupnetrhyzoznam").Select(t => (JsonNode)Trh(t)).ToArray()) });
        case "nakupnytrhbarany":
        case "nakupnytrhcapy":
            bool barany = data == "nakupnytrhbarany";
            JsonNode trh = Trhy(barany).FirstOrDefault(t => ((string)t["DatumTrhu"]).StartsWith(request.Query["datumtrhu"].ToString()));
            if (trh == null || trh["data"].AsArray().Count == 0)
            {
                return Results.Text("Nenašli sa žiadne zvieratá prihlásené na zvolený nákupný trh.", "text/plain", Encoding.UTF8);
            }
            return Results.Json(new JsonObject { ["header"] = barany ? "baran" : "cap", ["trh"] = Trh(trh), ["data"] = trh["data"].DeepClone() });
        case "rodokmenDbUpdate":
            return Results.File(HerdBookExport(), "application/zip", "export.zip");
    }
    return Results.BadRequest();
});

app.MapPost("/upload.aspx", async (HttpRequest request) =>
{
    JsonNode user = FindUser(request);
    if (user == null)
    {
        return Win1250(new JsonObject { ["Message"] = Message(false, "Nesprávne používateľské meno alebo heslo!") });
    }
    string account = (string)user["Account"];
    string data = request.Query["data"];
    // An upload is the program's LINQ to SQL rows as Newtonsoft.Json writes them, with their associations,
    // nested deeper than the parser's default limit of 64; it is stored as it came.
    string json = await new StreamReader(request.Body).ReadToEndAsync();
    JsonNode body = JsonNode.Parse(json, documentOptions: new JsonDocumentOptions { MaxDepth = int.MaxValue });
    lock (stateLock)
    {
        JsonArray processes = Processes();
        JsonObject response;
        if (data == "ntDataUpload" || data == "ovceUpload")
        {
            // A new process for the upload, its body stored beside the process list.
            string typ = data == "ntDataUpload" ? "nakupnyTrh" : (string)request.Query["dataType"];
            int id = processes.Select(p => (int)p["ID"]).DefaultIfEmpty(0).Max() + 1;
            JsonObject process = new JsonObject { ["ID"] = id, ["Stav"] = 0, ["Login"] = account };
            processes.Add(new JsonObject { ["ID"] = id, ["Stav"] = 0, ["Login"] = account, ["Typ"] = typ });
            File.WriteAllText(Path.Combine(stateDir, $"upload{id}.json"), json);
            int Count(string key) => body[key] is JsonArray array ? array.Count : 0;
            string text = data == "ntDataUpload"
                ? $"Dáta boli prijaté ako spracovanie č. {id} (zvieratá: {(body["DataTrhu"]?["data"] as JsonArray)?.Count ?? 0}, vytlačené POP: {Count("VytlacenePOP")})."
                : $"Dáta boli prijaté ako spracovanie č. {id} (dospelé: {Count("DospeleOvce")}, mladé: {Count("MladeOvce")}, vytlačené POP: {Count("VytlacenePOP")}).";
            response = new JsonObject { ["Message"] = Message(true, text), ["Data"] = process };
        }
        else if (data == "dradaLixSpracovanie" || data == "dradaLixSpracovanieStav")
        {
            // The body holds the IDs of the processes asked about.
            HashSet<int> ids = body.AsArray().Select(x => (int)x).ToHashSet();
            List<JsonNode> asked = processes.Where(p => ids.Contains((int)p["ID"]) && ((string)p["Login"] == account || p["Login"] == null)).ToList();
            if (data == "dradaLixSpracovanie")
            {
                // Processing marks the asked processes as processed.
                asked.ForEach(p => p["Stav"] = 1);
                response = asked.Count == 0
                    ? new JsonObject { ["Message"] = Message(false, "Nenašli sa žiadne dáta na spracovanie.") }
                    : new JsonObject { ["Message"] = Message(true, $"Spracované odoslania: {asked.Count}."), ["Data"] = new JsonArray(asked.Select(p => (JsonNode)(int)p["ID"]).ToArray()) };
            }
            else
            {
                // The state answer lists the asked processes that are processed.
                JsonArray processed = new JsonArray(asked.Where(p => (int)p["Stav"] == 1).Select(p => (JsonNode)(int)p["ID"]).ToArray());
                response = new JsonObject { ["Message"] = Message(true, $"Spracované: {processed.Count} z {ids.Count}."), ["Data"] = processed };
            }
        }
        else
        {
            return Results.BadRequest();
        }
        File.WriteAllText(processesFile, processes.ToJsonString());
        return Win1250(response);
    }
});

// The installer; its Last-Modified tells UpdateWindow.CheckForUpdate whether it is newer.
app.MapMethods("/DradaLixInstaller.msi", new[] { "GET", "HEAD" }, () =>
{
    FileInfo installer = new FileInfo(Path.Combine(dataDir, "DradaLixInstaller.msi"));
    return Results.File(installer.FullName, "application/x-msi", installer.Name, new DateTimeOffset(installer.LastWriteTimeUtc));
});

app.Run(builder.Configuration["urls"] ?? "http://127.0.0.1:5080");

// The herd-book export: for each table RodokmenUpdateDb loads, a UTF-16 .bcp data file and a bcp
// format file, both in the column layout of the program's schema (src/Database, copied to Schema/).
byte[] HerdBookExport()
{
    Dictionary<string, List<(string Name, int Ordinal, int Length)>> schema = Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Schema"), "*.sql")
        .SelectMany(f => Regex.Matches(File.ReadAllText(f), @"CREATE TABLE \[dbo\]\.\[(\w+)\] \((.*?)\n\);", RegexOptions.Singleline))
        .ToDictionary(m => m.Groups[1].Value, m => m.Groups[2].Value.Split('\n')
            .Select(l => Regex.Match(l, @"^\s*\[(\w+)\]\s+(\w+)(?:\s*\((\d+)\))?(.*)$")).Where(c => c.Success)
            .Select((c, i) => (Name: c.Groups[1].Value, Ordinal: i + 1, Length: c.Groups[3].Success ? 2 * int.Parse(c.Groups[3].Value) : 60, Computed: c.Groups[2].Value == "AS"))
            .Where(c => !c.Computed).Select(c => (c.Name, c.Ordinal, c.Length)).ToList());

    MemoryStream stream = new MemoryStream();
    using (ZipArchive zip = new ZipArchive(stream, ZipArchiveMode.Create, true))
    {
        void Add(string dataFile, string formatFile, string table, IEnumerable<Dictionary<string, object>> rows, int columns = int.MaxValue)
        {
            List<(string Name, int Ordinal, int Length)> layout = schema[table].Take(columns).ToList();
            StringBuilder format = new StringBuilder($"10.0\r\n{layout.Count}\r\n");
            for (int i = 0; i < layout.Count; i++)
            {
                format.Append($"{i + 1}\tSQLNCHAR\t0\t{layout[i].Length}\t\"{(i == layout.Count - 1 ? @"\r\0\n\0" : @"\t\0")}\"\t{layout[i].Ordinal}\t{layout[i].Name}\t\"\"\r\n");
            }
            using (StreamWriter writer = new StreamWriter(zip.CreateEntry(formatFile + "FormatFile.fmt").Open(), new UTF8Encoding(false)))
            {
                writer.Write(format);
            }
            // A missing value is an empty field, which BULK INSERT loads as NULL.
            using (StreamWriter writer = new StreamWriter(zip.CreateEntry(dataFile + ".bcp").Open(), new UnicodeEncoding(false, false)))
            {
                foreach (Dictionary<string, object> row in rows)
                {
                    writer.Write(string.Join("\t", layout.Select(c => row.GetValueOrDefault(c.Name) switch
                    {
                        null => "",
                        bool b => b ? "1" : "0",
                        DateTime d => d.ToString("yyyy-MM-dd"),
                        IFormattable f => f.ToString(null, CultureInfo.InvariantCulture),
                        object o => o.ToString()
                    })) + "\r\n");
                }
            }
        }
        Dictionary<string, object> Row(JsonNode node) => node.AsObject().ToDictionary(x => x.Key, x => x.Value?.GetValueKind() switch
        {
            null => null,
            JsonValueKind.True or JsonValueKind.False => (object)(bool)x.Value,
            JsonValueKind.Number => (double)x.Value,
            _ => (object)x.Value.ToString()
        });

        JsonArray stada = ReadData("stada.json").AsArray();
        List<JsonNode> linie = ReadData("linie.json").AsArray().ToList();
        List<JsonNode> genotypy = ReadData("genotypy.json").AsArray().ToList();
        List<JsonNode> plemena = ReadData("plemena.json").AsArray().ToList();
        Add("nakupneTrhy", "nakupnyTrh", "NakupnyTrh", Trhy(true).Concat(Trhy(false)).Select(t => new Dictionary<string, object> { ["Datum"] = DateTime.Parse((string)t["DatumTrhu"], CultureInfo.InvariantCulture), ["MiestoKonania"] = (string)t["MiestoTrhu"] }));
        // The temporary table the update merges from has NM_MenStadOv's first 28 columns.
        Add("menovka", "menovka", "NM_MenStadOv", stada.Select(Row), 28);
        Add("genotyp", "genotyp", "Genotyp", genotypy.Select(Row));
        Add("linie", "linie", "SC_SubLin", linie.Select(Row));
        Add("plemena", "plemena", "SC_Plemena", plemena.Select(Row));

        // Each herd's flock, made up the same way on every request from the herd's size and breed:
        // rams, ewes, this year's lambs (SM_POTOMOK) and the two previous years' young (SM_APOTOMOK).
        int year = DateTime.Today.Year;
        Dictionary<string, List<Dictionary<string, object>>> tables = new[] { "SM_BARAN", "SM_BAHNICA", "SM_POTOMOK", "SM_APOTOMOK" }.ToDictionary(t => t, t => new List<Dictionary<string, object>>());
        for (int index = 0; index < stada.Count; index++)
        {
            JsonNode stado = stada[index];
            Random random = new Random(index);
            string plem = (string)stado["PLEM"] + "00";
            List<string> linieStada = linie.Where(l => (string)l["PLEM"] == plem).Select(l => (string)l["CISLIN"]).ToList();
            // The breed's point lists as BonitaciaJarky offers them for its focus (UzitkoveZameranie), the pure Valaska's
            // its own; whole blood are the blood-share codes of SC_PodKrvi.IsCista. The parts without a list share what
            // the lists leave of the 100 points (BonitaciaJarky.HasTooManyPoints): the origin (BPOVOD) up to 20, as the
            // Valaska's total counts only origin, wool and exterior (NakupnyTrhBaran.PriebezneBody), the rest in equal
            // shares (diel) for BVU, BOSVAL and BMLUZMA.
            string kodPlemena = plem.Substring(0, 2).Trim();
            bool cista = new[] { "00", "01", "05", "10" }.Contains(plem.Substring(8, 2)), valaska = kodPlemena == "V";
            int zameranie = (int)plemena.First(p => (string)p["KodPlemena"] == kodPlemena)["UzitkoveZameranie"];
            int[] Kroky(int krok) => Enumerable.Range(0, 6).Select(i => i * krok).ToArray();
            (int[] sortiment, int[] charakter, int[] exterier) = zameranie switch
            {
                1 or 3 when valaska && cista => (new[] { 5, 15, 20 }, new[] { 5, 10, 15 }, Kroky(6)),
                1 or 3 => (new[] { 0, 3, 5 }, new[] { 0, 3, 5 }, Kroky(zameranie == 3 ? 6 : 4)),
                2 or 4 => (new[] { 0, 2, 3 }, new[] { 0, 1, 2 }, Kroky(4)),
                _ => (new[] { 0, 10, 15 }, new[] { 0, 10, 15 }, Kroky(10))
            };
            int diel = (100 - 20 - sortiment.Max() - charakter.Max() - (valaska ? 15 : 0) - exterier.Max()) / 3;
            DateTime hodnotenie = new DateTime(year - 1, 4, 10).AddDays(3 * index);
            int seq = 0;
            Dictionary<string, object> Zviera(int vek, string otec, string matka)
            {
                seq++;
                JsonNode genotyp = genotypy[Math.Min(random.Next(genotypy.Count * 2), random.Next(genotypy.Count))];
                string Rodic() => $"{index:D2}9{random.Next(100000):D5}";
                return new Dictionary<string, object>
                {
                    ["KROKR"] = (string)stado["KrOkr"], ["PODNIK"] = (string)stado["PODNIK"], ["STADO"] = (string)stado["CHOV"],
                    ["LUC"] = $"{seq % 100000:D5}", ["PUC"] = $"{seq % 100000:D5}", ["JEDCIS"] = $"{index:D2}{seq:D6}", ["ZVSTAT"] = "SK", ["JCCEHZ"] = $"SK{index:D4}{seq:D6}",
                    ["PLEM"] = plem, ["GENOTYP"] = (string)genotyp["Typ"], ["RIZ_SKUP"] = (string)genotyp["RizSkup"],
                    ["DATNAR"] = new DateTime(year - vek, 1, 10).AddDays(random.Next(100)), ["PATERN"] = random.Next(4) == 0 ? null : "1",
                    ["OTCIS"] = otec ?? Rodic(), ["OTZVSTAT"] = "SK", ["MACIS"] = matka ?? Rodic(), ["MAZVSTAT"] = "SK",
                    ["CISLIN"] = linieStada.Count == 0 ? null : linieStada[random.Next(linieStada.Count)], ["SURV"] = 1 + random.Next(3),
                    ["KDPRIR"] = Math.Round(180 + random.NextDouble() * 120, 1), ["HVPORPR"] = $"{1 + random.Next(300)}"
                };
            }
            void Dospely(Dictionary<string, object> zviera)
            {
                bool vyradeny = random.Next(20) == 0;
                zviera["DATNT"] = hodnotenie; zviera["KODPK"] = Oddiel(zviera);
                zviera["KODPLOD"] = $"{1 + random.Next(3)}"; zviera["PHHMODS"] = Math.Round(90 + random.NextDouble() * 20, 2); zviera["PHMLIEKO"] = Math.Round(90 + random.NextDouble() * 20, 2);
                zviera["PHVELVRH"] = Math.Round(90 + random.NextDouble() * 20, 2); zviera["HVPORML"] = $"{1 + random.Next(999)}"; zviera["HVPORHO"] = $"{1 + random.Next(999)}"; zviera["HVPORVV"] = $"{1 + random.Next(999)}";
                zviera["DOVOD"] = vyradeny ? $"{1 + random.Next(5)}" : null; zviera["DATVYR"] = vyradeny ? hodnotenie.AddDays(random.Next(200)) : null;
                zviera["MLD"] = Math.Round(80 + random.NextDouble() * 140, 1); zviera["TUK"] = Math.Round(5.5 + random.NextDouble() * 3, 2); zviera["MLLT_INDEX"] = Math.Round(90 + random.NextDouble() * 25, 1);
                zviera["HVMLLT"] = $"{1 + random.Next(999)}"; zviera["PZIVHMOTNT"] = Math.Round(45 + random.NextDouble() * 40, 1); zviera["SORTIM"] = new[] { "AB", "B", "BC", "C" }[random.Next(4)];
                // The listed parts above the lowest step, a Valaska's undercoat points from the undercoat's share of the
                // fleece (Body.BPP), then wool, total and class as Body.BVLNA, Body.BCELKOM and Body.GetTrieda give them.
                int Bod(int[] zoznam) => zoznam[1 + random.Next(zoznam.Length - 1)];
                double podsadaPesik = 100 * (3 + random.NextDouble() * 6) / (10 + random.NextDouble() * 6);
                int bvls = Bod(sortiment), bvlch = Bod(charakter), bexter = Bod(exterier), bdefekt = random.Next(8) == 0 ? 1 : 0;
                int? bvlpp = valaska ? (podsadaPesik <= 50 ? 15 : podsadaPesik <= 60 ? 10 : 5) : null;
                int bpovod = random.Next(5, 21), bvu = random.Next(diel / 3, diel + 1), bosval = random.Next(diel / 3, diel + 1), bmluzma = random.Next(diel / 3, diel + 1);
                int bvlna = bvls + bvlch + (bvlpp ?? 0) - bdefekt, bcelkom = bpovod + bvu + bvlna + bexter + bosval + bmluzma;
                zviera["BVLS"] = bvls; zviera["BDEFEKT"] = bdefekt; zviera["BVLNA"] = bvlna; zviera["BOSVAL"] = bosval; zviera["BVLCH"] = bvlch;
                zviera["BPOVOD"] = bpovod; zviera["BEXTER"] = bexter; zviera["BVU"] = bvu; zviera["BMLUZMA"] = bmluzma; zviera["BVLPP"] = bvlpp; zviera["BCELKOM"] = bcelkom;
                zviera["TRIED"] = bcelkom >= 85 ? "ER" : bcelkom >= 70 ? "EA" : bcelkom >= 55 ? "EB" : bcelkom >= 40 ? "I" : bcelkom >= 25 ? "II" : null;
            }
            int bahnice = (int)stado["Bahnice"];
            List<Dictionary<string, object>> barany = Enumerable.Range(0, Math.Max(2, bahnice / 30)).Select(_ => Zviera(2 + random.Next(5), null, null)).ToList();
            List<Dictionary<string, object>> matky = Enumerable.Range(0, bahnice).Select(_ => Zviera(2 + random.Next(7), null, null)).ToList();
            // The herd-book section as BonitaciaJarky.GetKODPK gives it: A for whole blood other than Slovak dairy (SD), B
            // otherwise; 1 when the parents and the four grandparents are in the herd book (here: this herd's adults) with
            // a herd code without "99" at characters 2-3, 2 when the parents are, 3 otherwise.
            Dictionary<string, Dictionary<string, object>> dospele = barany.Concat(matky).ToDictionary(z => (string)z["JEDCIS"]);
            string Oddiel(Dictionary<string, object> zviera)
            {
                Dictionary<string, object> Predok(object cislo) => cislo is string c ? dospele.GetValueOrDefault(c) : null;
                bool Platny(Dictionary<string, object> predok) => predok != null && ((string)predok["KROKR"]).Substring(1, 2) != "99";
                Dictionary<string, object> otec = Predok(zviera["OTCIS"]), matka = Predok(zviera["MACIS"]);
                Dictionary<string, object>[] predkovia = { otec, matka, Predok(otec?["OTCIS"]), Predok(otec?["MACIS"]), Predok(matka?["OTCIS"]), Predok(matka?["MACIS"]) };
                return (cista && kodPlemena != "SD" ? "A" : "B") + (predkovia.All(Platny) ? "1" : predkovia.Take(2).All(Platny) ? "2" : "3");
            }
            barany.ForEach(Dospely);
            matky.ForEach(b => { Dospely(b); b["MNL3L"] = Math.Round(60 + random.NextDouble() * 200, 1); b["PORLAK"] = 1 + random.Next(6); });
            tables["SM_BARAN"].AddRange(barany);
            tables["SM_BAHNICA"].AddRange(matky);
            foreach (int vek in new[] { 0, 1, 2 })
            {
                // About one young animal of each year per ewe, every one with a ram and an ewe of the herd as parents.
                foreach (Dictionary<string, object> matka in matky.Where(_ => random.Next(10) < 9))
                {
                    Dictionary<string, object> otec = barany[random.Next(barany.Count)];
                    Dictionary<string, object> mlade = Zviera(vek, (string)otec["JEDCIS"], (string)matka["JEDCIS"]);
                    mlade["OTJCCEHZ"] = otec["JCCEHZ"]; mlade["MAJCCEHZ"] = matka["JCCEHZ"]; mlade["POHL"] = random.Next(2) == 0 ? "3" : "4";
                    // Young animals of the herds the association assesses (STKU 1 or 2, BonitacieUserControl) are in the herd
                    // book, which DatabaseUtils.GetDataForBonitacie asks of them with its login; those of other herds are not
                    // (AddNewAnimalToPKPanel adds them).
                    mlade["KODPK"] = (string)stado["STKU"] is "1" or "2" ? Oddiel(mlade) : null;
                    tables[vek == 0 ? "SM_POTOMOK" : "SM_APOTOMOK"].Add(mlade);
                }
            }
        }
        Add("baran", "baran", "SM_BARAN", tables["SM_BARAN"]);
        Add("bahnica", "bahnica", "SM_BAHNICA", tables["SM_BAHNICA"]);
        Add("potomok", "potomok", "SM_POTOMOK", tables["SM_POTOMOK"]);
        Add("apotomok", "apotomok", "SM_APOTOMOK", tables["SM_APOTOMOK"]);
    }
    return stream.ToArray();
}
