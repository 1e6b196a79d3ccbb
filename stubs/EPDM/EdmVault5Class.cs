// Stand-in for the PDM client's vault object (there is no PDM client here). It plugs in as the
// CoClass behind `new EdmVault5()`. Vault views, the user, the client version and the variables
// come from the XML file named by the environment variable EPDM_DATA, for example:
//   <pdm major="30" minor="0" user="Admin">
//     <view name="Tresor1" path="/tmp/Tresor1" loggedIn="1" />
//     <variable id="1" name="Benennung" flags="3" type="EdmVarType_Text">
//       <attribute block="customproperty" name="Benennung" extensions="_Extens.sldprt" />
//     </variable>
//   </pdm>
namespace EPDM.Interop.epdm
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Runtime.InteropServices;
	using System.Xml.Linq;

	public class EdmVault5Class : EdmVault5, IEdmVault8, IEdmUserMgr5, IEdmVariableMgr6
	{
		private readonly XElement data;
		private string loggedInVault;

		public EdmVault5Class()
		{
			string path = Environment.GetEnvironmentVariable("EPDM_DATA");
			if (string.IsNullOrEmpty(path))
			{
				throw new COMException("The PDM client is not installed (EPDM_DATA is not set).");
			}

			data = XElement.Load(path);
		}

		public bool IsLoggedIn => loggedInVault != null;

		public void GetVersion(ref int plMajor, ref int plMinor)
		{
			plMajor = (int)data.Attribute("major");
			plMinor = (int)data.Attribute("minor");
		}

		public void GetVaultViews(out EdmViewInfo[] ppoRetViews, bool bOnlyLoggedIn)
		{
			ppoRetViews = data.Elements("view")
				.Where(view => !bOnlyLoggedIn || (string)view.Attribute("loggedIn") == "1")
				.Select(view => new EdmViewInfo
				{
					mbsVaultName = (string)view.Attribute("name"),
					mbsPath = (string)view.Attribute("path"),
					mbLoggedIn = (short)((string)view.Attribute("loggedIn") == "1" ? 1 : 0)
				})
				.ToArray();
		}

		/// <summary>
		/// hParentWnd is ignored in this stub and the name is only checked against the views in the
		/// data file, while the PDM client's LoginAuto may show a login dialog owned by that
		/// window.
		/// </summary>
		public void LoginAuto(string bsVaultName, int hParentWnd)
		{
			if (!data.Elements("view").Any(view => (string)view.Attribute("name") == bsVaultName))
			{
				throw new COMException("The vault '" + bsVaultName + "' has no view on this computer.");
			}

			loggedInVault = bsVaultName;
		}

		public IEdmUser5 GetLoggedInUser()
		{
			return new User { Name = (string)data.Attribute("user"), IsLoggedIn = IsLoggedIn };
		}

		public IEdmPos5 GetFirstVariablePosition()
		{
			return new Position(data.Elements("variable").ToList());
		}

		public IEdmVariable5 GetNextVariable(IEdmPos5 poPos)
		{
			return new Variable(((Position)poPos).Next());
		}

		private class Position : IEdmPos5
		{
			private readonly List<XElement> items;
			private int index;

			public Position(List<XElement> items)
			{
				this.items = items;
			}

			public bool IsNull => index >= items.Count;

			public XElement Next()
			{
				return items[index++];
			}
		}

		private class User : IEdmUser5
		{
			public string Name { get; set; }
			public bool IsLoggedIn { get; set; }
		}

		private class Variable : IEdmVariable5
		{
			private readonly XElement element;

			public Variable(XElement element)
			{
				this.element = element;
			}

			public int ID => (int)element.Attribute("id");
			public string Name => (string)element.Attribute("name");
			public int Flags => (int)element.Attribute("flags");
			public EdmVariableType VariableType => (EdmVariableType)Enum.Parse(typeof(EdmVariableType), (string)element.Attribute("type"));

			/// <summary>
			/// bsFileExtension is ignored in this stub, so every attribute of the variable comes
			/// back, while the PDM client returns only the attributes mapped for that extension.
			/// </summary>
			public IEdmPos5 GetFirstAttributePosition(string bsFileExtension)
			{
				return new Position(element.Elements("attribute").ToList());
			}

			public IEdmAttribute5 GetNextAttribute(IEdmPos5 poPos)
			{
				XElement attribute = ((Position)poPos).Next();
				return new Attribute
				{
					Name = (string)attribute.Attribute("name"),
					BlockName = (string)attribute.Attribute("block"),
					Extensions = (string)attribute.Attribute("extensions")
				};
			}
		}

		private class Attribute : IEdmAttribute5
		{
			public string Name { get; set; }
			public string BlockName { get; set; }
			public string Extensions { get; set; }
		}
	}
}
