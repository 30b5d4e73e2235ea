using System.Collections.Generic;
using Microsoft.Win32;
using System.Xml;
using System;
using System.IO;


namespace GuideConfigurator
{
    class Program
    {

        // Entry point of this console program
        static void Main(string[] args)
        {

            /* Identifiants des edition pilotée ciblée par ce programme */
            string[] identifiant = {"Paie", "Gescom", "Compta", "MultiDevis", "BatigestEvolution", "BTGEVO"};
            List<string> installPath = new List<string>();   // chemin des installations des editions pilotées

            // parcoure de la liste des identifiant pour placer tous les chemins d'installation dans la liste installPath ( qui par consequent ne doit pas contenir de doublons)
            foreach (string id in identifiant)
            {
                // The key path does not depend on id; only the value name Guide + id changes.
                RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Sage\\Edition Pilotée\\EPV3\\SQL Server");
                if (key != null)
                {
                    object iPath = key.GetValue("Guide" + id);
                    if (iPath != null) {
                        string iPath2 = iPath.ToString();
                        // Keeps everything before the last backslash, so a value such as
                        // C:\EP\Guide.exe gives C:\EP. The registry value must contain a
                        // backslash.
                        iPath2 = iPath2.Substring(0, iPath2.LastIndexOf("\\"));  // suppression du nom de l'exe dans le chemin de l'install
                        // Several guides can share one folder. Each folder's outils.xml is then
                        // written only once.
                        if (!installPath.Contains(iPath2))  // ne pas enregistré de doublons
                            installPath.Add(iPath2);
                    }
                    
                }                
            }

            // Si aucune installation d'edition pilotée n'a été trouvé, on ne perd pas de temps pour la suite de l'execution
            if (installPath.Count < 1) {
                Console.Out.WriteLine("Aucun guide interactif n'a été détecté, veuillez vérifier votre installation des Editions Pilotées");
                return;
            }

            
            // création du document XML
            XmlDocument myXml = new XmlDocument();
            // With no resolver, Load fetches no external DTDs or entities.
            myXml.XmlResolver = null;

            
            /** Identifiants des editions pilotées XL **/
            string[] outilXL = {
                "PaieXL",
                "GestionXL",
                "ComptabilitéXL",
                "MultiDevisXL",
                "BatigestEvolutionXL"
            };  // identifiants des editions XL
            // Every identifier in outilXL gets an entry here, so the indexer lookups on the Outil
            // nodes further down never throw KeyNotFoundException.
            Dictionary<string, bool> outilXLStatut = new Dictionary<string, bool>();   // clé : identifiant, valeur : statut de l'installation (booleen)
            
            // parcours des identifiants des edition XL
            foreach (string idXL in outilXL) {
                RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Sage\\Edition Pilotée\\2.20\\Client\\SQL Server");  // identifiant des editions pilotées
                // A missing key or value counts as not installed. Only the exact string "1" counts
                // as installed.
                object statut = key != null ? key.GetValue(idXL) : null;    // 1 => edition XL installé    /   0 => edition xl non installé
                if (statut != null)
                    outilXLStatut.Add(idXL, (statut.ToString() == "1" ) ? true : false);    // On est sur une edition XL, donc valeur dans le registre égal à 1
                else
                    outilXLStatut.Add(idXL, false);     // pas de valeur dans le registre, donc l'edition n'est pas installé
            }        
            
            
            // parcours de chaque chemin d'installation du client
            foreach (string path in installPath)
            {
                // One XmlDocument is shared by every path. Load replaces its whole content, so
                // nothing carries over from the previous file.
                string url = path + "\\fscommand\\XML\\outils.xml";   // url du fichier de config des outils
                bool isLoaded = false;  // boolean définissant si le document xml est correctement chargé
                try
                {
                    myXml.Load(url);
                    isLoaded = true;
                }
                catch (FileNotFoundException e)
                {
                    // On écrit l'erreur que si son message n'est pas vide
                    if (e.Message != "")
                    {
                        // A missing file leaves isLoaded false, so this path
                        // is skipped.
                        Console.Out.WriteLine("Le fichier de configuration des guides n'existe pas");
                    }
                }
                catch (DirectoryNotFoundException)
                {
                    Console.Out.WriteLine("Le fichier de configuration des guides n'existe pas");
                }
                catch (XmlException)
                {
                    Console.Out.WriteLine("La structure du fichier de configuration n'est pas correcte");
                }

                // si le fichier de config est correctement chargé
                if (isLoaded)
                {

                    // on recupere le noeud étant à la racine du document XML : la racine est la balise ayant le nom : data
                    XmlNode parent = myXml.SelectSingleNode("/data");

                    // si on a pas de noeud c'est que le fichier de configuration est vide et donc
                    // la structure est n'est sans doute pas correcte
                    if (parent != null)
                    {

                        // on fait correspondre et on applique le statut de l'outilXL sur le noeud Outilx
                        // Le noeud Outilx correspond à l'outil XL tel qui est dans le fichier de config outils.xml
                        // Si l'edition XL n'est pas installé, la valeur écrite dans le noeud est vide

                        /** Configuration des noeuds correspondant au edition XL **/
                        // selon les boolean dans la table outilXLStatut leur associer une valeur a écrire dans le fichier de config
                        new Variable(myXml, parent, "Outil14", (outilXLStatut["ComptabilitéXL"] ? "EPXLC" : "")).doNode();
                        // Like Outil14, each node is always written. An edition that is not
                        // installed gets an empty value rather than a removed node.
                        new Variable(myXml, parent, "Outil15", (outilXLStatut["GestionXL"] ? "EPXLG" : "")).doNode();
                        new Variable(myXml, parent, "Outil16", (outilXLStatut["PaieXL"] ? "EPXLP" : "")).doNode();
                        new Variable(myXml, parent, "Outil17", (outilXLStatut["MultiDevisXL"] ? "EPXLMD" : "")).doNode();
                        new Variable(myXml, parent, "Outil18", (outilXLStatut["BatigestEvolutionXL"] ? "EPXLBTGEVO" : "")).doNode();

                        // sauvegarde du fichier de config
                        myXml.Save(url);
                        // Save has already overwritten the file at url with the updated document.
                        Console.Out.WriteLine("Le fichier de configuration des guides a été reconfiguré avec succès");
                    }
                    else {
                        Console.Out.WriteLine("La structure du fichier de configuration n'est pas correcte");
                    }

                }

                }

        }

        /// <summary>
        /// An existing column node only has its text replaced. Otherwise a variable named name is
        /// built with a row and a column holding statut, and appended under parent.
        /// </summary>
        public static void makeNode(XmlDocument doc, XmlNode parent, XmlNode variableXML, string name, string statut)
        {
            // Si le noeud existe deja on modifie son contenu
            if (variableXML != null)
            {
                variableXML.InnerText = statut; // modification du contenu du noeud
                return;
            }

            // sinon le noeud n'est pas dans le fichier de config alors on le crée
            #region structureNouveauNoeud
            XmlElement newNodeXML = doc.CreateElement("variable");
            newNodeXML.SetAttribute("name", name);
            // The new element has the same variable/row/column shape that the XPath in doNode
            // searches for, so a later run updates this node instead of adding a second one.
            variableXML = doc.CreateElement("column");
            XmlElement rowXML = doc.CreateElement("row");
            rowXML.AppendChild(variableXML);
            newNodeXML.AppendChild(rowXML);
            #endregion
            variableXML.InnerText = statut; // modification du contenu du noeud
            parent.AppendChild(newNodeXML);
            
            

        }
    }


    /// <summary>
    /// Holds one name and value pair to write into the loaded outils.xml.
    /// </summary>
    class Variable
    {
        XmlNode parent;
        XmlDocument doc;
        string nom, valeur;

        public Variable(XmlDocument doc, XmlNode parent, string nom, string valeur)
        {
            this.parent = parent;
            this.doc = doc;
            this.nom = nom;
            this.valeur = valeur;
        }

        /// <summary>
        /// Finds the first column of the variable whose name attribute equals nom. A null result
        /// makes makeNode create the node.
        /// </summary>
        public void doNode()
        {
            // Selection du noeud with xPath
            XmlNode variableXML = doc.SelectSingleNode("/data/variable[@name='" + nom + "']/row/column");

            // modification du noeud
            Program.makeNode(doc, parent, variableXML, this.nom, this.valeur);
        }
}
}
