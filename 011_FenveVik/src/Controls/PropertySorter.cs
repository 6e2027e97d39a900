using System;
using System.Collections;
using System.ComponentModel;

namespace FenveVik.Controls
{
    /// <summary>
    /// Класс сортировки и упорядочивания свойств.
    /// </summary>
    public class PropertySorter : ExpandableObjectConverter
    {
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override PropertyDescriptorCollection GetProperties(
            ITypeDescriptorContext context,
             object value,
             Attribute[] attributes)
        {
            // Берем коллекцию свойств которая предоставляется по умолчанию
            PropertyDescriptorCollection pdc =
                         TypeDescriptor.GetProperties(value, attributes);

            //Создаем коллекцию тех объектов (пар) которые будут хранить
            //нам имя и порядковый номер свойства
            ArrayList orderedProperties = new ArrayList();
            foreach (PropertyDescriptor pd in pdc)
            {
                // Every property gets a pair, so none is lost from the sorted result.
                Attribute attribute = pd.Attributes[typeof(PropertyOrderAttribute)];
                if (attribute != null)
                {
                    //Создаем пару объект/порядок сортировки
                    PropertyOrderAttribute poa = (PropertyOrderAttribute)attribute;
                    orderedProperties.Add(new PropertyOrderPair(pd.Name, poa.Order));

                }
                else
                {
                    //Все свойства у которых нет PropertyOrder имеют по умолчанию 0
                    orderedProperties.Add(new PropertyOrderPair(pd.Name, 0));
                }
            }

            // Сортируем коллекцию пар - сортировка по PropertyOrder и имени
            orderedProperties.Sort();

            //Создаем коллекцию где имена свойств упорядочены согласно установленному нами порядку
            ArrayList propertyNames = new ArrayList();
            foreach (PropertyOrderPair pop in orderedProperties)
            {
                propertyNames.Add(pop.Name);
            }

            // Передаем в PropertyDescriptorCollection.Sort упорядоченную нами коллекцию имен
            return pdc.Sort((string[])propertyNames.ToArray(typeof(string)));
        }
    }
}
