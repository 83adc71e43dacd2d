$(function () {
    var l = abp.localization.getResource('Production');
    production.list({
        url: '/api/production/components',
        input: { currentState: 2 },
        columns: production.componentColumns.concat([{ title: l('ProductionComponentWeeklyPlanTime'), data: 'weeklyPlanTime', render: production.date }]),
        actions: [{ text: l('PlanDetail'), url: '/Production/Plans/Submit/DetailModal' }]
    });
});
