using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Nodes.Common.Controls
{
	/// <summary>
	/// Summary description for NumberTextbox.
	/// </summary>
	public class NumberTextbox : System.Windows.Forms.TextBox
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private NumEditType m_inpType;
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}


		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		private bool m_AllowNegative = true;
		private bool m_ZeroIsValid = false;

		/// <summary>
		/// default constructor which initilizes input type to integer and disables the context menu
		/// </summary>
		public NumberTextbox()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			InputType = NumEditType.Integer;
			// An empty context menu replaces the default one, so pasting through right-click,
			// which would bypass ProcessCmdKey, is not offered.
			this.ContextMenu = new ContextMenu(); //just to block the defult context menu
		}

		/// <summary>
		/// gets/sets negative allowed
		/// </summary>
		/// 
		#region Properties
		[
		Category("Behavior"),
		Description("Indicates if negative numbers are allowed")
		]
		public bool AllowNegative
		{
			get{return m_AllowNegative;}
			set
			{
				m_AllowNegative = value;
			}
		}
		[
		Category("Behavior"),
		Description("Zero is a valid as input"),
		]
		public bool ZeroIsValid
		{
			// When this is false, a value of exactly "0" is rejected.
			get{return m_ZeroIsValid;}
			set{m_ZeroIsValid = value;}

		}
		[
		Category("Behavior"),
		Description("Sets the numeric type allowed"),
		]
		public NumEditType InputType
		{
			get{return m_inpType;}
			set{m_inpType = value;}
		}
		public override string Text
		{
			get
			{
				return base.Text;
			}

			set
			{
				// Assigning text that fails validation leaves the current text unchanged with no
				// error, so callers cannot set invalid values.
				if(IsValid(value,true))
					base.Text = value;
			}
		}
		#endregion
		#region 
		/// <summary>
		/// Validation check for a given type
		/// </summary>
		/// <param name="val"></param>
		/// <param name="user"></param>
		/// <returns></returns>
		private bool IsValid(string val, bool user) 
		{ 
			bool flag = true;
			//following condition checks if a valid value can built
			//it will be true in case of spaces CUT Copy and Paste
			//since these values ca change anytime.. we accept anything here
			if(!(val.Equals("") || val.Equals(String.Empty)))
			{
				//if zero is not valid and value is zero then return false
				if(!ZeroIsValid && val.Equals("0"))return false;
				//if negatives are not allowed and value has a minus sign then return false
				if(!AllowNegative && val.IndexOf("-") != -1)return false;
				//Overflow checks are also made here
                               
				if((user && val.Equals("-")))
					return true;
				try
				{
					switch(m_inpType)
					{
						case NumEditType.Currency:
							decimal vd1 = decimal.Parse(val);
							int pos = val.IndexOf(".");
							if(pos != -1)
								flag = (val.Substring(pos).Length <= 3); 
							break;
						case NumEditType.Single:
							float vd2 = float.Parse(val);
							break;
						case NumEditType.Double:
							double vd3 = double.Parse(val);
							break;
						case NumEditType.Decimal:
							decimal vd4 = decimal.Parse(val);
							break;
						case NumEditType.SmallInteger:
							short vd5 = short.Parse(val);
							break;
						case NumEditType.Integer:
							int vd6 = int.Parse(val);
							break;
						case NumEditType.LargeInteger:
							long vd7 = long.Parse(val);
							break;
						default:
							throw new ApplicationException();
					}
				}
				catch
				{
					// Any parse failure, including overflow for the chosen type such as 40000 for
					// SmallInteger, makes the value invalid.
					flag = false;
				}
			}
			return flag;     
		}

		/// <summary>
		/// Intercept paste keys pressed on the textbox..
		/// only allow a paste that results in a valid value..
		/// </summary>
		/// <param name="msg"></param>
		/// <param name="keyData"></param>
		/// <returns></returns>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if(keyData == (Keys.Control | Keys.V) || 
				keyData == (Keys.Shift | Keys.Insert))
			{
				IDataObject data = Clipboard.GetDataObject();
				// The clipboard text replaces the current selection, so the candidate is text
				// before the selection, the pasted text, then text after it; with "12|34" selected
				// over "34" and "5" pasted, the candidate is "125".
				string q= Text.Substring(0, SelectionStart) + (string)data.GetData(DataFormats.Text) ;
				 q += Text.Substring(SelectionStart + SelectionLength);
				//only paste if it results in a valid keypress
				if(!IsValid(q,true))
					return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		/// <summary>
		/// OnLeave event..
		/// This is the first condition as any default value excluding 0 is NOT a valid value
		/// 
		/// allowed types - Any number
		/// inputs parsed = Currency, Number, Integer, LongNumber, decimals etc..
		/// 
		/// changes text to blank is value has zero length and also forces text in case only a minus was passed
		/// </summary>
		/// <param name="e"></param>
		protected override void OnLeave(EventArgs e)
		{
			// following will check if the value can be parsed error will result in making validation
			if(Text !="")
			{
				// Passing false here means a lone "-" left in the box is rejected and cleared,
				// while during typing it is accepted so a negative number can be started.
				if(!IsValid(Text, false))
					Text = "";
				else
				{
					// Any value that parses to zero, such as "0.00" or "-0", is normalised to "0"
					// when the box is left, or cleared when zero is not valid.
					if(Double.Parse(Text) == 0.0)
						Text = ZeroIsValid ? "0" : "";
				}
			}
	
			base.OnLeave (e);
		}

		/// <summary>
		/// OnKeyPress event
		/// there is no way to check a dynamic key press..so a single key press is what we have to rely upon
		/// in here would perhaps be th easiest place to do that
		/// 
		/// 
		/// </summary>
		/// <param name="e"></param>
		protected override void OnKeyPress(KeyPressEventArgs e)
		{

			char ch = e.KeyChar;
			if(!char.IsControl(ch))
			{
				// Spaces are blocked here because the numeric parsers accept surrounding
				// whitespace and would otherwise let them through.
				if(ch.ToString()== " ")
				{
					e.Handled = true;
					return;
				}
				if(ch.ToString() == "-") 
				{ 
					if(!AllowNegative)
					{
						e.Handled = true; 
						return; 
					}
				}  
		
				// Builds the text as it would be after this key replaces the selection, so the
				// check sees the whole resulting value and not just the single character.
				string val = Text.Substring(0, SelectionStart) + ch.ToString() + Text.Substring(SelectionStart+SelectionLength);		
				if(!IsValid(val, true))
					e.Handled = true;
                
			}			
			base.OnKeyPress (e);
		}
		#endregion
		/// <summary>
		/// Constructor that allows a component to be added using a custom container
		/// part of IContainer interface
		/// </summary>
		/// <param name="container"></param>
		public NumberTextbox(System.ComponentModel.IContainer container)
		{ 
			// Like the parameterless constructor, this sets Integer and blocks the default context menu.
			container.Add(this);
			InitializeComponent();
			InputType = NumEditType.Integer;
			this.ContextMenu = new ContextMenu(); //just to block the defult context menu

		}
		public enum NumEditType
		{
			Currency, Decimal, Single, Double, SmallInteger, Integer, LargeInteger
		}
	}

}
