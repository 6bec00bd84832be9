/*
 * Wraps one Employee as a read-only list row, giving it display text, a nullable ID and a select
 * command that routes the chosen row either to a handler passed in at construction or to the
 * owning SelectEmployeeViewModel.
 */
using System;
using Cirrious.MvvmCross.Commands;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Utils;
using DrabeLix.Core.Interfaces;

namespace DrabeLix.Core.ViewModels
{
    public class ShortEmployeeDataViewModel : BaseViewModel, IReadonlyListItem
    {
        private readonly Employee employee;
        private SelectEmployeeViewModel selectEmployeeViewModel;
        private readonly Action<ShortEmployeeDataViewModel> selectItemHandler;

        public ShortEmployeeDataViewModel(Employee employee)
        {
            this.employee = employee;
        }

        public ShortEmployeeDataViewModel(int id, string name) : this (new Employee(id, name)) {}

        public ShortEmployeeDataViewModel(int id, string name, Action<ShortEmployeeDataViewModel> selectItemHandler)
            : this(id, name)
        {
            this.selectItemHandler = selectItemHandler;
        }

        public ShortEmployeeDataViewModel(SelectEmployeeViewModel viewModel, Employee employee)
            : this(employee)
        {
            selectEmployeeViewModel = viewModel;
        }

        public Employee Employee
        {
            get { return employee; }
        }

        public string Value
        {
            get { return Name; }
        }

        public string Name
        {
            // A missing employee shows a fixed placeholder instead of throwing.
            get { return employee != null ? employee.FullName : "--N/A--"; }
        }

        public int? ID
        {
            // Both a missing employee and the Employee.EmptyEmployeeID value give null, so the
            // empty row added on the first page reports no ID.
            get { return employee != null && employee.ID != Employee.EmptyEmployeeID ? employee.ID : (int?)null; }
        }

        public IMvxCommand SelectEmployeeCommand
        {
            get { return new MvxRelayCommand(DoSelectEmployee); }
        }

        private void DoSelectEmployee()
        {
            // A handler given at construction wins and returns here; only rows without one fall
            // back to the parent view model, and rows with neither do nothing.
            var handler = selectItemHandler;
            if (handler != null)
            {
                handler(this);
                return;
            }

            if(selectEmployeeViewModel != null)
            {
                selectEmployeeViewModel.DoSelectItemCommand(this);
            }
        }
    }
}
