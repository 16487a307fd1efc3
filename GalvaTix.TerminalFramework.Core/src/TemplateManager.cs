/*
 * Keeps one manager's list of templates, each holding plug-ins, and persists it as XML in custom
 * user data under ID plus "TemplateKey". Init must run first: it loads the list, resolves the
 * plug-in host from RelaPlugInHostID, then adds menu entries for super, non-temporary templates
 * and opens in-use templates with their plug-ins in the host. A menu leaf click reaches
 * AddExistTemplate, which either loads an idle template or activates one already open. The public
 * add, remove and mark methods change the list, call the host where needed and then Save, and
 * idToPlugInName is published to DataCenter as "idToPlugIn".
 */
using GalvaTix.Framework.Core;
using GalvaTix.Framework.Practices.MVVM;
using GalvaTix.PlugInFramework.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using GalvaTix.Framework.Core;
using GalvaTix.Framework.Practices.MVVM;
using System.Windows.Input;
namespace GalvaTix.TerminalFramework.Core
{
    public class TemplateManager : KeepAliveMarshalByRefObject, ITemplateManager
    {
        /// <summary>
        /// Null until InitTemplateList runs, after which it is never null because loading falls
        /// back to an empty list. This is the exact object Save serializes.
        /// </summary>
        protected List<TemplateModel> _templateList = null;
        /// <summary>
        /// Maps a template ID to a single plug-in type full name; loading a template with several
        /// plug-ins leaves only the last one's name.
        /// </summary>
        Dictionary<string, string> idToPlugInName = new Dictionary<string, string>();

        /// <summary>
        /// Appended to ID to form the storage key, so managers with different IDs keep separate
        /// lists.
        /// </summary>
        const string TemplateKey = "TemplateKey";

        /// <summary>
        /// Recurses through a stored menu tree and attaches the add-template command to every leaf.
        /// One command instance is shared by all leaves of the call, and a null node ends the walk.
        /// </summary>
        void SetLeafNodeCommand(MenuNode parentNode)
        {
            ICommand AddBCommand = new BasicCommand<MenuNode>(AddExistTemplate, CanAddTemplate);

            if (parentNode.NotNull())
            {
                foreach (var childNode in parentNode.Nodes)
                {
                    if (childNode.IsLeaf)
                    {
                        childNode.Commands.Add(AddBCommand);
                    }
                    else
                    {
                        SetLeafNodeCommand(childNode);
                    }
                }
            }
        }

        /// <summary>
        /// Reuses the template's saved menu tree, only re-wiring its leaf commands. Otherwise it
        /// builds a "Templates" group placed after "Option" with one leaf whose Tag holds the
        /// template ID, which AddExistTemplate(MenuNode) reads back.
        /// </summary>
        MenuNode GenerateMenuNode(TemplateModel template)
        {
            if (template.MenuNode.NotNull())
            {
                SetLeafNodeCommand(template.MenuNode);
                return template.MenuNode;
            }

            var menu = new MenuNode()
            {
                NodeAfterThis = "Option",
                Name = "Templates",
                DisplayName = "Templates",
            };

            var menuChild = new MenuNode()
             {
                 Name = template.ID,
                 DisplayName = template.TemplateName,                
                 Tag = template.ID,
                 AllowMutilAction = false,
             };

            ICommand AddBCommand = new BasicCommand<MenuNode>(AddExistTemplate, CanAddTemplate);

            menuChild.Commands.Add(AddBCommand);

            menu.Nodes.Add(menuChild);

            return menu;
        }

        void RegisterTemplateToMenu(TemplateModel template)
        {
            // The same super-and-not-temporary test guards UnRegisterTemplateFromMenu, so
            // registration and removal cover the same templates.
            if (template.IsSuperTemplate && !template.IsTemporary)
            {
                var menuServiceCross = InteractionServiceContainer.Instance.GetInteractionServices<IMenuService>().SingleOrDefault();
                // With no live menu service the template gets no entry and its MenuNode stays
                // unchanged.
                if (menuServiceCross.NotNull() && menuServiceCross.IsAlive)
                {
                    var menu = GenerateMenuNode(template);

                    // Keeping the tree on the template lets UnRegisterTemplateFromMenu remove that
                    // same instance later, and Save persists it.
                    template.MenuNode = menu;

                    menuServiceCross.RealData.AddMenuItem(menu);
                }
            }
        }

        void UnRegisterTemplateFromMenu(TemplateModel template)
        {
            if (template.IsSuperTemplate && !template.IsTemporary)
            {
                var menuServiceCross = InteractionServiceContainer.Instance.GetInteractionServices<IMenuService>().SingleOrDefault();
                if (menuServiceCross.NotNull() && menuServiceCross.IsAlive)
                {
                    menuServiceCross.RealData.RemoveMenuItem(template.MenuNode);
                }

            }
        }


        /// <summary>
        /// Empty or unknown IDs are ignored. An idle template is flagged in use, loaded with each
        /// plug-in, saved, and the ID map republished; an open one is only activated in the host.
        /// </summary>
        protected void AddExistTemplate(string templateID)
        {

            if (templateID.IsNullOrEmpty())
                return;
            var index = _templateList.IndexOf(template => template.ID.Equals(templateID));
            if (index < 0)
                return;


            if (!_templateList[index].IsInUse)
            {
                // Setting the flag means a second click on the same entry takes the ActiveTemplate
                // branch instead of loading again.
                _templateList[index].IsInUse = true;
                RelaHost.LoadTempate(_templateList[index]);
                _templateList[index].PlugInList.ForEach(plugIn =>
                {
                    this.RelaHost.LoadUIPlugIn(_templateList[index].ID, plugIn);

                    if (idToPlugInName.ContainsKey(templateID))
                    {
                        idToPlugInName.Remove(templateID);
                    }
                    // With plug-ins A then B, the entry is replaced each time, so the map ends as
                    // ID to B's type name.
                    idToPlugInName.Add(templateID, plugIn.PlugInTypeFullName);
                });

                Save();
                DataCenter.Instance.SetData("idToPlugIn", idToPlugInName);
            }
            else
            {
                RelaHost.ActiveTemplate(templateID);
            }

        }

        void AddExistTemplate(MenuNode node)
        {
            // Tag was set to the template ID in GenerateMenuNode.
            var templateID = node.Tag.ToString();

            this.AddExistTemplate(templateID);
        }

        bool CanAddTemplate(MenuNode node)
        {
            return true;
        }








        public string ID
        {
            get;
            set;
        }

        public string RelaPlugInHostID
        {
            get;
            set;
        }

        public bool IsSuperTemplateManager
        {
            get;
            set;
        }
      

        /// <summary>
        /// Assigned in Init by GetRelaHost, which yields null when no live host service exists.
        /// </summary>
        public IUIPlugInHost RelaHost
        {
            get;
            set;
        }

        /// <summary>
        /// Opens only in-use templates, first the template and then its plug-ins in list order. It
        /// updates the map like AddExistTemplate but does not save.
        /// </summary>
        void LoadTemplateAndPlugIns(TemplateModel template)
        {
            if (template.IsInUse)
            {
                //首先模板打开
                RelaHost.LoadTempate(template);


                template.PlugInList.ForEach(plugIn =>
                {
                    RelaHost.LoadUIPlugIn(template.ID, plugIn);

                    if (idToPlugInName.ContainsKey(template.ID))
                    {
                        idToPlugInName.Remove(template.ID);
                    }
                    idToPlugInName.Add(template.ID, plugIn.PlugInTypeFullName);
                });

                DataCenter.Instance.SetData("idToPlugIn", idToPlugInName);
            }
        }

        /// <summary>
        /// Builds a new filtered list, whereas GetAllTempates returns the live list itself.
        /// </summary>
        public List<TemplateModel> GetCurrentTempates()
        {
            return _templateList.Where(template => template.IsInUse).ToList();
        }
        public List<TemplateModel> GetAllTempates()
        {
            return _templateList;
        }

        /// <summary>
        /// Order matters: the list is loaded before the loop, and RelaHost is resolved before
        /// LoadTemplateAndPlugIns calls it. GetRelaHost reads RelaPlugInHostID, so that must be
        /// assigned before Init.
        /// </summary>
        public void Init(string id)
        {
            ID = id;

            InitTemplateList();

            //Get The Host That Manager Relative 
            RelaHost = GetRelaHost();

            foreach (var template in _templateList)
            {
                RegisterTemplateToMenu(template);
                LoadTemplateAndPlugIns(template);
            }

        }

        public void AddTemplate(TemplateModel template)
        {
            // Stores a copy rather than the caller's object, but PlugInList and MenuNode are
            // references, so the caller's plug-in list is shared with the stored copy.
            TemplateModel temp = new TemplateModel();
            temp.ID = template.ID;
            temp.IsInUse = template.IsInUse;
            temp.IsSuperTemplate = template.IsSuperTemplate;
            temp.IsTemporary = template.IsTemporary;
            temp.MenuNode = template.MenuNode;
            temp.PlugInList = template.PlugInList;
            temp.TemplateName = template.TemplateName;
            _templateList.Add(temp);

            RegisterTemplateToMenu(temp);
            LoadTemplateAndPlugIns(temp);
            Save();
        }

        public void RemoveTemplate(string templateID)
        {
            var index = _templateList.IndexOf(template => template.ID.Equals(templateID));
            if (index < 0)
                return;
            // Menu removal runs before RemoveAt, while the template and its MenuNode are still in
            // the list.
            UnRegisterTemplateFromMenu(_templateList[index]);

            _templateList.RemoveAt(index);

            RelaHost.RemoveTemplate(templateID);
            Save();

        }

        public void MarkUnusedTemplate(string templateID)
        {
            var index = _templateList.IndexOf(template => template.ID.Equals(templateID));
            if (index < 0)
                return;
            // Only clears the flag and saves, so the template keeps its menu entry and the next
            // Init skips loading it.
            _templateList[index].IsInUse = false;
            Save();
        }

        public void AddPlugIn(string templateID, PlugInInfoModel plugInInfo)
        {
            var index = _templateList.IndexOf(template => template.ID.Equals(templateID));
            if (index < 0)
                return;
            // The plug-in is added and loaded at once whether or not the template is in use; the
            // ID map is not updated here.
            _templateList[index].PlugInList.Add(plugInInfo);

            RelaHost.LoadUIPlugIn(templateID, plugInInfo);

            Save();
        }

        public void RemovePlugIn(string templateID, string plugInID)
        {
            var index = _templateList.IndexOf(template => template.ID.Equals(templateID));

            if (index < 0)
                return;

            var indexOfPlugIn = _templateList[index].PlugInList.IndexOf(plugIn => plugIn.ID.Equals(plugInID));

            // An unknown template or plug-in ID leaves the state unchanged and skips Save.
            if (indexOfPlugIn < 0)
                return;

            _templateList[index].PlugInList.RemoveAt(indexOfPlugIn);
            RelaHost.RemoveUIPlugIn(templateID, plugInID);
            Save();


        }


        public virtual void Save()
        {
            // Serializes the whole list, so each Save rewrites every template; an empty result
            // leaves stored data as it was.
            var xmlString = XmlSerializerHelper.Serialize(_templateList);

            if (xmlString.NotNullAndEmpty())
            {
                //UIservice 有自己名称的模板
                this.SaveCustomUserData(ID + TemplateKey, xmlString);
            }
        }

        IUIPlugInHost GetRelaHost()
        {
            IUIPlugInHost host = null;
            // SingleOrDefault gives null when no service is registered, and then null is returned;
            // it throws if more than one is registered.
            var crossServiceAgent = InteractionServiceContainer.Instance.GetInteractionServices<IUIPlugInHostService>().SingleOrDefault();
            if (crossServiceAgent.NotNull() && crossServiceAgent.IsAlive)
            {
                host = crossServiceAgent.RealData.GetHost(RelaPlugInHostID);
            }
            return host;
        }

        protected virtual void InitTemplateList()
        {
            // Reads what Save wrote under the same key; InitTemplateList and Save are the virtual
            // pair a subclass can replace together.
            var strPlugIn = this.LoadCustomUserData(ID + TemplateKey);
            if (strPlugIn.NotNullAndEmpty())
            {
                _templateList = XmlSerializerHelper.DeserializeXmlString<List<TemplateModel>>(strPlugIn);
            }
            if (_templateList.IsNull())
                _templateList = new List<TemplateModel>();
        }




        /// <summary>
        /// Releases nothing; the list and map remain as they are.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
