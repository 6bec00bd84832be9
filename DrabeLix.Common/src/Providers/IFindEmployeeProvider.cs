/*
 * Declares an employee search where Prepare takes a filter, then employees are read by offset and
 * count.
 */
using System.Collections.Generic;

using DrabeLix.Common.Entities;

namespace DrabeLix.Common.Providers
{
    public interface IFindEmployeeProvider
    {
        void Prepare(string filter);
        
        List<Employee> GetEmployees (int offset, int count);
        
        int GetCount();       
    }
}
