using System.Collections.Generic;
using PROJETO.DataPages;

namespace PROJETO.DataProviders
{
    /// <summary>
    /// The provider of a data page: the page's table (MainProvider.DataProvider), the alias
    /// variables the page hands it, and the validation of its records.
    /// </summary>
    public class GeneralPageProvider
    {
        public GeneralPageProvider(GeneralDataPage Page)
        {
            DataProvider = Page.DataProvider;
        }

        public GeneralPageProvider MainProvider
        {
            get { return this; }
        }

        public GeneralDataProvider DataProvider { get; private set; }

        public Dictionary<string, object> AliasVariables { get; set; }

        /// <summary>
        /// A new record of Provider's table that keeps the key of its current record, so that an
        /// update reaches that row.
        /// </summary>
        public GeneralDataProviderItem GetDataProviderItem(GeneralDataProvider Provider)
        {
            GeneralDataProviderItem item = Provider.NewItem();
            if (Provider.Item != null)
                item[Provider.KeyName].Value = Provider.Item[Provider.KeyName].Value;
            return item;
        }

        public void Validate(GeneralDataProviderItem Item)
        {
            DataProvider.Validate(Item);
        }
    }

    public class Menu_BailePageProvider : GeneralPageProvider
    {
        public Menu_BailePageProvider(GeneralDataPage Page) : base(Page) { }
    }

    public class Menu_BaladaPageProvider : GeneralPageProvider
    {
        public Menu_BaladaPageProvider(GeneralDataPage Page) : base(Page) { }
    }

    public class Menu_BelezaPageProvider : GeneralPageProvider
    {
        public Menu_BelezaPageProvider(GeneralDataPage Page) : base(Page) { }
    }

    public class Menu_ComidaPageProvider : GeneralPageProvider
    {
        public Menu_ComidaPageProvider(GeneralDataPage Page) : base(Page) { }
    }

    public class Menu_EsportePageProvider : GeneralPageProvider
    {
        public Menu_EsportePageProvider(GeneralDataPage Page) : base(Page) { }
    }

    public class Menu_FeiraPageProvider : GeneralPageProvider
    {
        public Menu_FeiraPageProvider(GeneralDataPage Page) : base(Page) { }
    }

    public class Menu_PasseioPageProvider : GeneralPageProvider
    {
        public Menu_PasseioPageProvider(GeneralDataPage Page) : base(Page) { }
    }

    public class Menu_SambaPageProvider : GeneralPageProvider
    {
        public Menu_SambaPageProvider(GeneralDataPage Page) : base(Page) { }
    }

    public class Menu_ShowPageProvider : GeneralPageProvider
    {
        public Menu_ShowPageProvider(GeneralDataPage Page) : base(Page) { }
    }

    public class Menu_TeatroPageProvider : GeneralPageProvider
    {
        public Menu_TeatroPageProvider(GeneralDataPage Page) : base(Page) { }
    }

    /// <summary>
    /// Tipo_Evento's provider: the event types, and Grid1's events of the type shown.
    /// </summary>
    public class Tipo_EventoPageProvider : GeneralPageProvider
    {
        public Tipo_EventoPageProvider(GeneralDataPage Page) : base(Page)
        {
            Tipo_Evento_Grid1Provider = new GeneralGridProvider(DataProvider, "Evento", Page.DatabaseName, "tpevento");
        }

        public GeneralGridProvider Tipo_Evento_Grid1Provider { get; private set; }
    }
}
