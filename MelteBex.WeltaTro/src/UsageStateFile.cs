using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

using MelteBex.DataModels.MyUml;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Extensions;

using Contents = System.Collections.Generic.Dictionary<string, System.Collections.Generic.HashSet<string>>;

namespace MelteBex.WeltaTro
{
    public class UsageStateFile
    {
        public static string FileName(Assembly fromAssembly)
        {
            var name = fromAssembly.GetName().Name;
            var startPath = AppContext.BaseDirectory;
            var baseDirectory = Path.GetDirectoryName(startPath);
            var marker = Path.DirectorySeparatorChar + "plugin-points" + Path.DirectorySeparatorChar;
            var pluginPointsEnd = baseDirectory.IndexOf(marker) + marker.Length;
            return Path.Combine(baseDirectory.Substring(0, pluginPointsEnd),
                                name.Replace(".WeltaTro", ""),
                                name.Contains("_beta") ? "usageState-Beta.txt" : "usageState.txt");
        }

        private readonly Contents _content = new Contents();
        private readonly string   _fullFile;
        private readonly string   _title;

        public string Title    => _title;
        public string FullFile => _fullFile;
        public Contents Contents => _content;

        private HashSet<string> skippedUmlTypes = new HashSet<string>()
                                     {
                                         "LiA.Umls.Uml2.Class",
                                         "LiA.Umls.Uml2.Operation",
                                         "LiA.Umls.Uml2.Property",
                                         "LiA.Umls.Uml2.Parameter",
                                         "LiA.Umls.Uml2.Enumeration",
                                         "LiA.Umls.Uml2.EnumerationLiteral",
                                         "LiA.Umls.Uml2.Package",
                                         "LiA.Umls.Uml2.PackageImport",
                                         "LiA.Umls.Uml2.PackageMerge",
                                         "LiA.Umls.Uml2.Profile",
                                         "LiA.Umls.Uml2.Stereotype",
                                         "LiA.Umls.Uml2.StereotypeProperty",
                                         "LiA.Umls.Uml2.Extension",
                                         "LiA.Umls.Uml2.UseCase",
                                         "LiA.Umls.Uml2.Collaboration",
                                         "LiA.Umls.Uml2.CommunicationPath",
                                         "LiA.Umls.Uml2.CollaborationUse",
                                         "LiA.Umls.Uml2.Model",
                                         "LiA.Umls.Uml2.Activity",
                                         "LiA.Umls.Uml2.ActivityParameterNode",
                                         "LiA.Umls.Uml2.ObjectFlow",
                                         "LiA.Umls.Uml2.ControlFlow",
                                         "LiA.Umls.Uml2.ActivityNode", 
                                         "LiA.Umls.Uml2.ControlNode",
                                         "LiA.Umls.Uml2.FinalNode",
                                         "LiA.Umls.Uml2.ActivityPartition",
                                         "LiA.Umls.Uml2.ActivityParameterNode",
                                         "LiA.Umls.Uml2.ForkNode",
                                         "LiA.Umls.Uml2.JoinNode",
                                         "LiA.Umls.Uml2.FlowFinalNode",
                                         "LiA.Umls.Uml2.DecisionNode",
                                         "LiA.Umls.Uml2.MergeNode",
                                         "LiA.Umls.Uml2.ObjectNode",
                                         "LiA.Umls.Uml2.CallBehaviorAction",
                                         "LiA.Umls.Uml2.CentralBufferNode",
                                     };

        public UsageStateFile(string filePathName, string title = null)
        {
            _fullFile = filePathName;
            if (!string.IsNullOrEmpty(FullFile))
            {
                if (File.Exists(FullFile))
                {
                    ReadAll();
                }
            }

            _title = title ?? Path.GetFileNameWithoutExtension(FullFile);
        }

        private void ReadAll()
        {
            if (File.Exists(FullFile))
            {
                var parts = File.ReadAllText(FullFile)
                                .Split(['#'],
                                       StringSplitOptions.RemoveEmptyEntries);
                foreach (var part in parts)
                {
                    string[] lines = part.Split(["\r\n", "\n", "\r"], StringSplitOptions.RemoveEmptyEntries);
                    Contents.Add(lines.First().Trim(), new HashSet<string>(lines.Skip(1).Select(l => l.Trim())));
                }
            }
            else
            {
                throw new FileNotFoundException(FullFile);
            }
        }

        public void Write()
        {
            StreamWriter sw = null;
            int attempts = 0;
            while (sw == null)
            {
                try
                {
                    sw = File.CreateText(FullFile);
                }
                catch (IOException ex) when (!(ex is DirectoryNotFoundException) && ++attempts < 50)
                {
                    System.Threading.Thread.Sleep(100);
                }
            }

            using (sw)
            {
                foreach (var kv in Contents.OrderBy(_ => _.Key))
                {
                    sw.Write("#");
                    sw.WriteLine(kv.Key);
                    foreach (string val in kv.Value.OrderBy(_ => _))
                    {
                        sw.Write("\t");
                        sw.WriteLine(val);
                    }
                }
            }
        }

        public void UpdateFromView(IModelView view)
        {
            foreach (var currentElement in view.CachedElements().OfType<IIntermediateObject>())
            {
                AddInfo(currentElement, view);
            }
        }

        public void AddInfo(IIntermediateObject io, IModelView view)
        {
            string umlType = io.GetUmlType().ToStringFast();

            if (skippedUmlTypes.Contains(umlType))
            {
                return;
            }

            foreach (IntermediateProperty prop in io.PropertyBag)
            {
                AddUsed(umlType, prop.Namespace + ":" + prop.Name);
            }

            foreach (IntermediateReference reference in view.GetOutReferences(io.Identifier))
            {
                AddUsed(umlType, "&:" + reference.GroupName);
            }
        }

        private void AddUsed(string umlType, string info)
        {
            if (!Contents.TryGetValue(umlType, out HashSet<string> set))
            {
                set = new HashSet<string>();
                Contents.Add(umlType, set);
            }

            set.Add(info);
        }

        public class DiffRec
        {
            private string _umlType;
            private DiffState _state;
            private HashSet<string> _exceeding = new HashSet<string>();
            private HashSet<string> _missing = new HashSet<string>();

            public DiffRec(string umlType, DiffState state)
            {
                UmlType = umlType;
                State = state;
            }

            public string UmlType
            {
                get => _umlType;
                set => _umlType = value;
            }

            public DiffState State
            {
                get => _state;
                set => _state = value;
            }

            public HashSet<string> Exceeding
            {
                get => _exceeding;
                set => _exceeding = value;
            }

            public HashSet<string> Missing
            {
                get => _missing;
                set => _missing = value;
            }

            public enum DiffState
            {
                Equal,
                Different,
                Missing,
                Exceeding
            }

            public override string ToString()
            {
                switch (State)
                {
                    case DiffState.Equal:
                    case DiffState.Missing:
                    case DiffState.Exceeding:
                        return $"{UmlType}: {State}";
                    case DiffState.Different:
                        return $"{UmlType}: {State}, +: [{string.Join(", ", Exceeding.OrderBy(_=>_, StringComparer.Ordinal))}], -: [{string.Join(", ", Missing.OrderBy(_=>_, StringComparer.Ordinal))}]";
                    default:
                        return "Undefined";
                }
            }
        }

        public class Differences
        {
            private string _first;
            private string _second;
            private readonly Dictionary<string, DiffRec> _content = new Dictionary<string, DiffRec>();

            private static HashSet<string> exclusion = new HashSet<string>()
            {
                "LiA.Umls.Uml2.Class:profile",
                "LiA.Umls.Uml2.Class:nestedClassifier",
                "LiA.Umls.Uml2.Operation:profile",
                "LiA.Umls.Uml2.Operation:nestedClassifier",
                "LiA.Umls.Uml2.Property:profile",
                "LiA.Umls.Uml2.Parameter:profile",
                "LiA.Umls.Uml2.Enumeration:profile",
                "LiA.Umls.Uml2.EnumerationLiteral:profile",
                "LiA.Umls.Uml2.Package:profile",
                "LiA.Umls.Uml2.PackageImport:profile",
                "LiA.Umls.Uml2.PackageMerge:profile",
                "LiA.Umls.Uml2.Profile:profile",
                "LiA.Umls.Uml2.Stereotype:profile",
                "LiA.Umls.Uml2.StereotypeProperty:profile",
                "LiA.Umls.Uml2.Extension:profile",
                "LiA.Umls.Uml2.UseCase:profile",
                "LiA.Umls.Uml2.Collaboration:profile",
                "LiA.Umls.Uml2.CommunicationPath:profile",
                "LiA.Umls.Uml2.CollaborationUse:profile",
                "LiA.Umls.Uml2.Model:profile",
                "LiA.Umls.Uml2.Activity:profile",
                "LiA.Umls.Uml2.ObjectFlow:group",
                "LiA.Umls.Uml2.ControlFlow:group",
                "LiA.Umls.Uml2.ActivityNode:group",
                "LiA.Umls.Uml2.ControlNode:profile",
                "LiA.Umls.Uml2.FinalNode:profile",
                "LiA.Umls.Uml2.ActivityPartition:profile",
                "LiA.Umls.Uml2.ActivityParameterNode:profile",
                "LiA.Umls.Uml2.ForkNode:profile",
                "LiA.Umls.Uml2.JoinNode:profile",
                "LiA.Umls.Uml2.FlowFinalNode:profile",
                "LiA.Umls.Uml2.DecisionNode:profile",
                "LiA.Umls.Uml2.MergeNode:profile",
                "LiA.Umls.Uml2.ObjectNode:profile",
                "LiA.Umls.Uml2.CallBehaviorAction:isUml"
            };

            public Dictionary<string, DiffRec> Contents => _content;

            public Differences(UsageStateFile first, UsageStateFile second, bool excludeNonUmlReferences)
            {
                _first = first.Title;
                _second = second.Title;
                _content = Diff(first, second, excludeNonUmlReferences);
            }

            public Differences(UsageStateFile first, UsageStateFile second, Func<string, bool> conditionToIncludeUsedConstant)
            {
                _first = first.Title;
                _second = second.Title;
                _content = Diff(first, second, conditionToIncludeUsedConstant);
            }

            private Dictionary<string, DiffRec> Diff(UsageStateFile first, UsageStateFile second, bool excludeNonUmlReferences)
            {
                if (excludeNonUmlReferences)
                {
                    return Diff(first, second, usedConstant => !exclusion.Contains(usedConstant));
                }
                else
                {
                    return Diff(first, second, usedConstant => true);
                }
            }

            private Dictionary<string, DiffRec> Diff(UsageStateFile first, UsageStateFile second, Func<string, bool> conditionToIncludeUsedConstant)
            {
                Dictionary<string, DiffRec> content = new Dictionary<string, DiffRec>();
                var onlyUsedTypes = second.Contents.Keys.Except(first.Contents.Keys);
                foreach (string onlyUsedType in onlyUsedTypes)
                {
                    content.Add(onlyUsedType, new DiffRec(onlyUsedType, DiffRec.DiffState.Missing));
                }

                var onlyUsedByCanonical = first.Contents.Keys.Except(second.Contents.Keys);
                foreach (var missing in onlyUsedByCanonical)
                {
                    content.Add(missing, new DiffRec(missing, DiffRec.DiffState.Exceeding));
                }

                foreach (var usedByBothTypes in first.Contents.Keys.Except(onlyUsedByCanonical))
                {
                    HashSet<string> f = first.Contents[usedByBothTypes];
                    HashSet<string> s = second.Contents[usedByBothTypes];
                    HashSet<string> missingUsages = new HashSet<string>(s.Except(f).Where(conditionToIncludeUsedConstant));
                    HashSet<string> exceedingUsages = new HashSet<string>(f.Except(s).Where(conditionToIncludeUsedConstant));
                    if (exceedingUsages.Count <= 0 && missingUsages.Count <= 0)
                    {
                        continue;
                    }

                    content.Add(usedByBothTypes, 
                                new DiffRec(usedByBothTypes, DiffRec.DiffState.Different)
                                {
                                    Missing = missingUsages,
                                    Exceeding = exceedingUsages
                                });

                }

                return content;
            }

            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine();
                sb.AppendLine($"+ {_first}");
                foreach (DiffRec diffRec in Contents.Values.Where(_=>_.State==DiffRec.DiffState.Missing))
                {
                    sb.AppendLine(diffRec.ToString());
                }
                sb.AppendLine();
                sb.AppendLine($"- {_second}");
                foreach (DiffRec diffRec in Contents.Values.Where(_=>_.State==DiffRec.DiffState.Exceeding))
                {
                    sb.AppendLine(diffRec.ToString());
                }
                sb.AppendLine();
                sb.AppendLine($"? {_first} vs. {_second}");
                foreach (DiffRec diffRec in Contents.Values.Where(_=>_.State==DiffRec.DiffState.Different))
                {
                    sb.AppendLine(diffRec.ToString());
                }

                return sb.ToString();
            }

            public string ToCode()
            {
                StringBuilder sb = new StringBuilder();
                foreach (DiffRec diffRec in Contents.Values.OrderBy(_=> _.State))
                {
                    if (diffRec.State == DiffRec.DiffState.Different)
                    {
                        sb.AppendLine("--- Different usage recorded: ");
                    }
                    sb.AppendLine($@"        #{diffRec.UmlType}Id");
                    sb.AppendLine($@"        #{diffRec.UmlType}AdditionalRelations");
                    sb.AppendLine($@"        #{diffRec.UmlType}ChartId");
                    sb.AppendLine($@"        #{diffRec.UmlType}AdditionalChartInfoRelations");
                    sb.Append($@"        #StereotypeMapper:{diffRec.UmlType}\t");
                    sb.AppendLine($@"
        #{diffRec.UmlType}
        #=== {diffRec.State}");
                    if (diffRec.Exceeding.Any())
                    {
                        sb.AppendLine(@"        # This attribute/reference is not used in Metamodel, but the following stereotype wants to map it:");
                        sb.AppendLine(@"        # + Uml, Attributes & References, by the following properties:");
                        foreach (string ex in diffRec.Exceeding)
                        {
                            sb.AppendLine($@"        #     + '{ex}'");
                        }
                        sb.AppendLine(@"        # They are kept a they are (for the moment).");
                    }
                    if (diffRec.Missing.Any())
                    {
                        sb.AppendLine(@"        # This attribute/reference is used in Metamodel, but the following stereotype does not use them and does not");
                        sb.AppendLine(@"        # Uml, Attributes & References, by the following properties:");
                        foreach (string ex in diffRec.Missing)
                        {
                            sb.AppendLine($@"        #     + '{ex}'");
                        }
                        sb.AppendLine(@"        # They are kept a they are (for the moment).");
                    }

                    sb.AppendLine("        #");
                }

                return sb.ToString();
            }
        }
    }
}
