/*
 * Presents one tool status to the UI as a small edit state machine and mirrors that state into
 * bindable flags. The private CurrentState moves between NoChange, Adding, Clearing and Deleting
 * through Clear, Reactivate and the Clear, Cancel and Restore commands. Each state assignment
 * recomputes IsActive, IsChanged, IsDeleted and IsLocked, and IsActive in turn recomputes the
 * alert, audio-warning and managed-out-of-box flags from StatusType.Behavior. After every state
 * assignment the owning Tool, when set, is told through ToolStatusChange, and WcfUpdate packages
 * the current state for sending.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;
using Common;
using ToolControlSystem.Enums;
using ToolControlSystem.Interfaces;
using ToolControlSystem.Wcf;

namespace ToolControlSystem.DisplayClasses
{
    public class ToolStatusDisplay : NotifyPropertyChangedBase
    {
        private enum State
        {
            NoChange,
            Adding,
            Clearing,
            Deleting
        }

        /// <summary>
        /// Status type ids whose rows never count as changed, so adding or clearing them leaves
        /// IsChanged false and keeps the Cancel and Restore commands disabled.
        /// </summary>
        private static readonly List<int> mDoNotUpdateStatusTypes = new List<int> { (int)ToolStatuses.MaintenanceOverdue, (int)ToolStatuses.MaintenancePending, (int)ToolStatuses.IssuedPastDue };
        
        private bool mIsStatusAlerted;

        public bool IsStatusAlerted
        {
            get => mIsStatusAlerted;
            private set
            {
                if (mIsStatusAlerted != value)
                {
                    mIsStatusAlerted = value;
                    OnPropertyChanged();
                }
            }
        }

        private void RefreshIsStatusAlerted()
        {
            // Called from the IsActive setter, so it follows every state change.
            IsStatusAlerted = mIsActive && StatusType.Behavior == StatusTypeBehaviors.Alert;
        }

        public IToolDisplay Tool { get; set; }
        public WcfToolStatus ToolStatus { get; }
        public WcfEmployee Employee { get; }
        public WcfStatusType StatusType { get; }

        private bool mCanClear;

        public bool CanClear
        {
            get => mCanClear;
            set
            {
                if (value != mCanClear)
                {
                    mCanClear = value;
                    OnPropertyChanged();
                    // IsLocked depends on CanClear, so it is recomputed whenever CanClear changes.
                    RefreshIsLocked();
                }
            }
        }

        private State mCurrentState = State.NoChange;
        private State CurrentState
        {
            get => mCurrentState;
            // The refresh and notification below run even when the value is unchanged; the
            // constructor relies on this, because NoChange is already the field's default and
            // IsActive must still become true.
            set
            {
                if (mCurrentState != value)
                {
                    mCurrentState = value;
                }

                IsActive = (CurrentState != State.Clearing);
                // Adding, Clearing and Deleting all count as changes unless the type id is in
                // mDoNotUpdateStatusTypes.
                IsChanged = (CurrentState != State.NoChange) && !mDoNotUpdateStatusTypes.Contains(StatusType.Id);
                IsDeleted = (CurrentState == State.Deleting);
                RefreshIsLocked();

                // Tool is still null while the constructor assigns the first state, so that
                // initial state reaches no Tool.
                Tool?.ToolStatusChange(this);
            }
        }

        private bool mIsActive;

        public bool IsActive
        {
            get => mIsActive;
            private set
            {
                if (mIsActive != value)
                {
                    mIsActive = value;
                    OnPropertyChanged();
                }
                
                RefreshIsStatusAlerted();
                // Warning and Alert behaviors both set this, but only Alert also sets
                // IsStatusAlerted.
                IsAudioWarned = mIsActive && 
                    (StatusType.Behavior == StatusTypeBehaviors.Warning || StatusType.Behavior == StatusTypeBehaviors.Alert);
                IsManagedOutOfBox = mIsActive && 
                                    StatusType.Behavior == StatusTypeBehaviors.ManagedOutOfBox;
            }
        }

        private bool mIsManagedOutOfBox;

        public bool IsManagedOutOfBox
        {
            get => mIsManagedOutOfBox;
            private set
            {
                if (mIsManagedOutOfBox != value)
                {
                    mIsManagedOutOfBox = value;
                    OnPropertyChanged();
                }
            }
        }

        private bool mIsChanged;

        public bool IsChanged
        {
            get => mIsChanged;
            private set
            {
                if (mIsChanged != value)
                {
                    mIsChanged = value;
                    OnPropertyChanged();
                }
            }
        }

        private bool mIsDeleted;

        public bool IsDeleted
        {
            get => mIsDeleted;
            private set
            {
                if (mIsDeleted != value)
                {
                    mIsDeleted = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Assigned on every IsActive assignment; unlike the flags above, its setter does not call
        /// OnPropertyChanged.
        /// </summary>
        public bool IsAudioWarned { get; private set; }

        private bool mIsLocked;

        public bool IsLocked
        {
            get => mIsLocked;
            private set
            {
                if (mIsLocked != value)
                {
                    mIsLocked = value;
                    OnPropertyChanged();
                }
            }
        }

        private void RefreshIsLocked()
        {
            // For example, a NoChange row with CanClear false is locked, and it unlocks as soon as
            // CanClear turns true or the row becomes changed.
            IsLocked = !IsChanged && !CanClear;
        }

        /// <summary>
        /// Built anew on each read: the employee id is null when there is no Employee, and the flag
        /// is true only while Clearing.
        /// </summary>
        public WcfToolStatusUpdate WcfUpdate =>
            new WcfToolStatusUpdate(ToolStatus, Employee?.Id, CurrentState == State.Clearing);

        /// <summary>
        /// statusType must not be null, because assigning CurrentState reads its Id and Behavior;
        /// adding starts the row as a pending addition.
        /// </summary>
        [SuppressMessage("ReSharper", "JoinNullCheckWithUsage")]
        public ToolStatusDisplay(WcfToolStatus toolStatus, WcfStatusType statusType, WcfEmployee employee, bool adding = false)
        {
            ToolStatus = toolStatus;
            StatusType = statusType;
            Employee = employee;
            CurrentState = adding ? State.Adding : State.NoChange;

            ClearCommand = new SimpleCommand
            {
                ExecuteDelegate = x => Clear(),
                CanExecuteDelegate = x => ClearCommandCanExecute()
            };

            CancelCommand = new SimpleCommand
            {
                ExecuteDelegate = x => CancelCommandExecute(),
                CanExecuteDelegate = x => CancelCommandCanExecute()
            };

            RestoreCommand = new SimpleCommand
            {
                ExecuteDelegate = x => RestoreCommandExecute(),
                CanExecuteDelegate = x => RestoreCommandCanExecute()
            };
        }

        /// <summary>
        /// Undoes a pending clear directly, without RestoreCommand's IsChanged check; other states
        /// are left as they are.
        /// </summary>
        public void Reactivate()
        {
            if (CurrentState == State.Clearing)
            {
                CurrentState = State.NoChange;
            }
        }

        public ICommand ClearCommand { get; }

        /// <summary>
        /// Skips ClearCommandCanExecute: an Adding row becomes Deleting, a NoChange row becomes
        /// Clearing, and Clearing or Deleting rows stay as they are.
        /// </summary>
        public void Clear()
        {
            switch (CurrentState)
            {
                case State.Adding:
                    CurrentState = State.Deleting;
                    break;
                case State.NoChange:
                    CurrentState = State.Clearing;
                    break;
            }
        }

        private bool ClearCommandCanExecute()
        {
            // Requires CanClear, no pending change and an active row.
            return CanClear && !IsChanged && IsActive;
        }

        public ICommand CancelCommand { get; }

        private void CancelCommandExecute()
        {
            // Only a pending addition can be cancelled, and it turns into Deleting rather than
            // back to NoChange.
            if (CurrentState == State.Adding)
            {
                CurrentState = State.Deleting;
            }
        }

        private bool CancelCommandCanExecute()
        {
            // Example: an Adding row of a type outside mDoNotUpdateStatusTypes has IsChanged and
            // IsActive both true, so Cancel is enabled.
            return IsChanged && IsActive;
        }

        public ICommand RestoreCommand { get; }

        private void RestoreCommandExecute()
        {
            if (CurrentState == State.Clearing)
            {
                CurrentState = State.NoChange;
            }
        }

        private bool RestoreCommandCanExecute()
        {
            // True for a Clearing row of a type outside mDoNotUpdateStatusTypes, where IsActive is
            // false and IsChanged true.
            return IsChanged && !IsActive;
        }
    }
}
